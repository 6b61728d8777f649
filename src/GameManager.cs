using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One in each gameplay scene. In training it sits on TrainingSection's object, which sets the target.
/// </summary>
public class GameManager : MonoBehaviour {

	public int noOfEnemyKilled;
	public int enemyToKill;
	public GameObject levelCounterPref;
	public GameObject levelFailedPref;
	public GameObject bgMusicPref;
	public GameObject trainingCompletedPanelPref;

	void Start () {
		// LevelComplete measures the level's time from here.
		PlayerPrefs.SetFloat ("StartTime", Time.time);

		if (!GetComponent<TrainingSection> ()) {
			StaticManager.enemyToKill = enemyToKill;
		}

		if (FindObjectOfType<AimPanel> ()) {
			FindObjectOfType<AimPanel> ().SetAim (StaticManager.enemyToKill + "");
		}

		LoadBgSound ();
	}

	/// <summary>
	/// Called by AIMotor after each kill.
	/// </summary>
	public void CheckForLevelComplete () {
		PlayerPrefs.SetInt ("EnemyKilled", PlayerPrefs.GetInt ("EnemyKilled") + 1);

		if (noOfEnemyKilled == StaticManager.enemyToKill) {
			if (GetComponent<TrainingSection> ()) {
				LoadQuestCompleted ();
			} else {
				Instantiate (levelCounterPref);
			}
		}
	}

	public void LoadLevelCompletePage () {
		SceneManager.LoadScene ("LevelComplete");
	}

	public void LoadBgSound () {
		if (PlayerPrefs.GetString ("Music") == "ON" && !FindObjectOfType<InGameMusicController> ()) {
			Instantiate (bgMusicPref);
		}
	}

	void LoadQuestCompleted () {
		PlayerPrefs.SetInt ("TrainingLevel", PlayerPrefs.GetInt ("TrainingLevel") + 1);
		Instantiate (trainingCompletedPanelPref);
	}

	/// <summary>
	/// The player's death, wired from the player controller's event.
	/// </summary>
	public void LoadLevelFailedPage () {
		if (FindObjectOfType<SoundHandler> ()) {
			FindObjectOfType<SoundHandler> ().PlayPlayerDieSound ();
		}
		GameObject page = Instantiate (levelFailedPref);
		page.GetComponent<LevelFailed> ().SetText (noOfEnemyKilled + "");
	}

	void Update () {
		
	}
}
