/*
 * Shows the saved PlayerStrength after training as the x scale of strengthBar, from 0 to 1 in
 * steps of 0.25 with y held at 1.75. OKEvent returns to the LevelSelection scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainingCompletedPanel : MonoBehaviour {

	public GameObject strengthBar;
	// Use this for initialization
	void Start () {
		
		SetStrength ();	

	}



	/// <summary>
	/// A level outside 0..4 leaves the bar at whatever scale the scene gave it.
	/// </summary>
	void SetStrength(){

		switch (PlayerPrefs.GetInt ("PlayerStrength")) {


		case 0:
			strengthBar.transform.localScale = new Vector3 (0, 1.75f, 1);
			break;

		case 1:
			strengthBar.transform.localScale = new Vector3 (0.25f, 1.75f, 1);
			break;
		case 2:
			strengthBar.transform.localScale = new Vector3 (0.50f, 1.75f, 1);
			break;

		case 3:
			strengthBar.transform.localScale = new Vector3 (0.75f, 1.75f, 1);
			break;

		case 4:
			strengthBar.transform.localScale = new Vector3 (1, 1.75f, 1);
			break;

		}

	}


	void OKEvent(){

		SceneManager.LoadScene ("LevelSelection");

	}


	// Update is called once per frame
	void Update () {
		
	}
}
