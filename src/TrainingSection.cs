/*
 * Sets up a training level on Awake from the saved "TrainingLevel". It chooses the mission type
 * "TreasureBox" or "Killing", activates one preset group, sets the target count missionVal and
 * copies it to StaticManager.enemyToKill. CheckLevelCompleted, called by TreasureBox after each
 * pickup, sends LoadQuestCompleted once "TreasureCollected" reaches missionVal.
 */
using UnityEngine;

public class TrainingSection : MonoBehaviour {


	public string missionType;
	public int missionVal;
	/// <summary>
	/// The cases index treasure groups up to 2 and killing groups up to 5, so the arrays need at
	/// least 3 and 6 entries.
	/// </summary>
	public GameObject[] trasureBoxGroup;
	public GameObject[] killingSetGroup;


	void Awake(){
		SetTrainingSection ();

	}

	// Use this for initialization
	void Start () {
	
	}

	public void SetEnemyToKill(){

	}


	public void CheckLevelCompleted(){

		// This compares against the saved total, so any count left from earlier counts toward this
		// level. Because the test is >=, each pickup at or past the target sends the message
		// again.
		if (PlayerPrefs.GetInt ("TreasureCollected") >= missionVal) {

			SendMessage ("LoadQuestCompleted", SendMessageOptions.DontRequireReceiver);
		}

	}



	void SetTrainingSection(){

		Debug.Log (PlayerPrefs.GetInt ("TrainingLevel")+"TrainingLevel");

		switch (PlayerPrefs.GetInt ("TrainingLevel")) {


		case 0:
			missionType = "TreasureBox";
			trasureBoxGroup [0].SetActive (true);
			missionVal = 5;
			break;



		case 1:
			missionType = "Killing";
			killingSetGroup [0].SetActive (true);
			missionVal = 5;
			break;




		case 2:
			missionType = "Killing";
			killingSetGroup [1].SetActive (true);
			missionVal = 10;
			break;



		case 3:
			missionType = "TreasureBox";
			trasureBoxGroup [1].SetActive (true);
			missionVal = 13;
			break;



		case 4:
			missionType = "Killing";
			killingSetGroup [2].SetActive (true);
			missionVal = 10;
			break;


		case 5:
			missionType = "Killing";
			killingSetGroup [3].SetActive (true);
			missionVal = 14;
			break;


		case 6:
			missionType = "TreasureBox";
			trasureBoxGroup [2].SetActive (true);
			missionVal = 9;
			break;


		case 7:
			missionType = "Killing";
			killingSetGroup [4].SetActive (true);
			missionVal = 17;
			break;



		case 8:
			missionType = "Killing";
			killingSetGroup [5].SetActive (true);
			missionVal = 14;
			break;



		// Level 9 repeats level 6. Level 10 repeats level 8, and so does the default, which covers
		// 11 and above or a negative value.
		case 9:
			missionType = "TreasureBox";
			trasureBoxGroup [2].SetActive (true);
			missionVal = 9;
			break;



		case 10:
			missionType = "Killing";
			killingSetGroup [5].SetActive (true);
			missionVal = 14;
			break;


		default:
			missionType = "Killing";
			killingSetGroup [5].SetActive (true);
			missionVal = 14;
			break;

		}

		// enemyToKill is set for every mission type, including TreasureBox levels.
		StaticManager.enemyToKill = missionVal;

	}
	// Update is called once per frame
	void Update () {
		
	}
}
