/*
 * Seeds the default saved settings on the first Awake where FirstTimes reads zero or below. It
 * stores level, gems, lives, the reward counters and the sound and music flags, and sets every
 * cooldown timestamp string to the current local time.
 */
using UnityEngine;

public class PrefSetUpManager : MonoBehaviour {

	private System.DateTime nextTime;
	void Awake () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install enters this branch.
		// Setting the flag to 1 stops later runs from resetting progress.
		if (PlayerPrefs.GetInt ("FirstTimes") <= 0) {
			PlayerPrefs.SetInt ("FirstTimes", 1);
			PlayerPrefs.SetInt ("Level",1);
			PlayerPrefs.SetInt ("Gems",20);
			nextTime = System.DateTime.Now;
			PlayerPrefs.SetString ("CurrentLive", nextTime.ToString ());
			PlayerPrefs.SetString ("FreeLootNextTime", nextTime.ToString ());
			PlayerPrefs.SetString ("DailyLootNextTime", nextTime.ToString ());
			PlayerPrefs.SetString ("TrainingNextTime", nextTime.ToString ());
			PlayerPrefs.SetString ("FreePowerNextTime", nextTime.ToString ());
			PlayerPrefs.SetString ("FreeCoinsNextTime", nextTime.ToString ());
			PlayerPrefs.SetString ("FreeGemsNextTime", nextTime.ToString ());
			PlayerPrefs.SetString ("DailyChallengeNextTime", nextTime.ToString ());
			PlayerPrefs.SetInt ("CurrentLives", 4);
			PlayerPrefs.SetInt ("NoOfFreeLoot", 0);
			PlayerPrefs.SetInt ("NoOfDailyLoot", 0);
			PlayerPrefs.SetInt ("NoOfTraining", 0);
			PlayerPrefs.SetInt ("FreeRewardCoins", 0);
			PlayerPrefs.SetInt ("FreeRewardPower", 0);
			PlayerPrefs.SetInt ("FreeRewardGems", 0);
			PlayerPrefs.SetInt ("DailyChallenge", 0);
			PlayerPrefs.SetString ("Sound", "ON");
			PlayerPrefs.SetString ("Music", "ON");
		}
	}

	void Start () {
		
	}

	void Update () {
		
	}
}
