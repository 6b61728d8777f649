/*
 * Training panel that shows whether a training session is available, using a count saved under
 * "NoOfTraining". CheckLootStuff picks the button sprite, asks LevelSelection to refresh its
 * training message and redraws the strength bar. GainSomethingByTime, sent by a timer on the same
 * object, raises the count to at most 1. Train uses up the session, asks the timer to restart, and
 * loads "TrainingMode".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainingPanel : MonoBehaviour {


	public SpriteRenderer btnRenderer;
	public Sprite btnActive,btnDeActive;
	public GameObject strengthBar;


	int noOfTraining;



	// Use this for initialization
	void Start () {

		CheckLootStuff ();

	}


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




	void CheckLootStuff(){

		noOfTraining = PlayerPrefs.GetInt("NoOfTraining");

		// Zero or a negative count shows the inactive sprite.
		if (noOfTraining <= 0) {
			
			Debug.Log ("Setting To Blank");
			btnRenderer.sprite = btnDeActive;

		} else {

			btnRenderer.sprite = btnActive;
		}

		// A LevelSelection must be present in the scene.
		FindObjectOfType<LevelSelection> ().SetMessageTrain ();
		SetStrength();

	}




	void GainSomethingByTime(){

		// The count is capped at one: 0 becomes 1 and 1 stays 1. It starts from the value cached
		// by the last CheckLootStuff.
		if (noOfTraining < 1) {

			noOfTraining++;

		}

		PlayerPrefs.SetInt ("NoOfTraining", noOfTraining);
		CheckLootStuff ();

	}





	public void Train(){

		noOfTraining = PlayerPrefs.GetInt ("NoOfTraining");

		if (noOfTraining > 0) {
			Debug.Log ("Training Section Start Soon");
			// SendMessage needs a receiver on this GameObject, such as SubTimer, to restart the
			// countdown. With no receiver Unity logs an error.
			SendMessage ("StartNextTime");

			PlayerPrefs.SetInt ("NoOfTraining", 0);

			noOfTraining = PlayerPrefs.GetInt ("NoOfTraining");



			// LoadScene takes effect at the end of the frame, so CheckLootStuff below still runs
			// and shows the inactive sprite.
			SceneManager.LoadScene ("TrainingMode");

			CheckLootStuff ();
		}

	}


	void ResetPref(){
		PlayerPrefs.SetInt ("NoOfTraining",0);
	}



	public void ExitPanel(){


		// Returns early while a message panel or a toast is open.
		if (FindObjectOfType<AmazingPanel> () || FindObjectOfType<ToostPanel> ()) {
			return;
		}

		JUIAnimation[] panelAnim = transform.GetComponentsInChildren<JUIAnimation> ();

		foreach (JUIAnimation anim in panelAnim) {	
			anim.StartAnimationWithParam (JUIAnimation.AnimationType.ExitNavBar);
		}

		// The flag on LevelSelection is cleared as the panel animates out. The panel itself is not
		// destroyed here.
		if (FindObjectOfType<LevelSelection> ()) {
			FindObjectOfType<LevelSelection> ().isLoadedTrainPanel = false;
		}

	}

	public void EnterPanel(){

		JUIAnimation[] panelAnim = transform.GetComponentsInChildren<JUIAnimation> ();

		foreach (JUIAnimation anim in panelAnim) {	
			anim.StartAnimationWithParam (JUIAnimation.AnimationType.EnterNavBar);
		}

	}

	// Update is called once per frame
	void Update () {
		
	}
}
