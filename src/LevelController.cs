using UnityEngine;

public class LevelController : MonoBehaviour {

	public GameObject[] levels;


	// Use this for initialization
	void Start () {
		SetPosition ();
	}

	public void SetPosition () {

		if (PlayerPrefs.GetInt ("Level") <= 22) {
			
			Debug.Log (PlayerPrefs.GetInt ("Level") + "Level Iss");
			
			// Level indexes levels directly, so the array must cover indexes 0 through 22.
			transform.localPosition = levels [PlayerPrefs.GetInt ("Level")].transform.localPosition;
		}
	}


	// Update is called once per frame
	void Update () {
	
	}
}
