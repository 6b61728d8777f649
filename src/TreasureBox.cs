using UnityEngine;

public class TreasureBox : MonoBehaviour {


	public GameObject effect;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}



	void OnTriggerEnter(Collider col){
		// Requires an AudioSource here and an ObjectSpawner in the scene. The count rises before
		// the check, so the last box completes the mission.
		if (col.gameObject.tag == "Player") {
			// The box is destroyed below, so the sound plays from a point of its own.
			AudioSource.PlayClipAtPoint (GetComponent<AudioSource> ().clip, transform.position);
			FindObjectOfType<ObjectSpawner> ().LoadTreasureAnimated (col.gameObject);
			// Increase No Of the Treaure
			PlayerPrefs.SetInt ("TreasureCollected", PlayerPrefs.GetInt ("TreasureCollected") + 1);

			// Check Level Is Completed

			if (FindObjectOfType<TrainingSection> ()) {
				FindObjectOfType<TrainingSection> ().CheckLevelCompleted ();
			}
				


			// The effect is detached first because children are destroyed along with their parent.
			effect.transform.parent =null;
			effect.SetActive (true);
			Destroy (this.gameObject);

		}

	}

}
