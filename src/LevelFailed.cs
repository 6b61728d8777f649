/*
 * Runs the level-failed screen. Start either shows a delayed ad or grants rewards, shows a banner
 * after 0.15 seconds and reports the failure with the saved level number. SetText fills the kill
 * and treasure texts when it is given the kill count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelFailed : MonoBehaviour {
	
	public TextMesh levelFailedDTxt;
	public TextMesh strokLfTxt;
	public TextMesh treasureLostTxt;
	public TextMesh strokTreTxt;
	
	/// <summary>
	/// Static, so the count carries across scene loads within one run of the game.
	/// </summary>
	public static int adsShownCount;

	private JGoogleAnalytics jGoogleAnalytics;

	private void Start () {
		jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();
		ShowRandAds ();
		Invoke("ShowCBannerAds", 0.15f);
		SendDataToGoogle ();
	}
	
	private void ShowRandAds () {
		adsShownCount++;
		// Counts the failed pages: the fourth gives rewards instead of an ad and the count starts over.
		if (adsShownCount >= 4) {
			
			if(FindObjectOfType<JUnityAds>()){
				FindObjectOfType<JUnityAds>().GiveRewards();
			}
			
			adsShownCount = 0;
		}
		else {
			
			// The ad waits a random 0.45 to 1.85 seconds.
			StartCoroutine (ShowAd("levelfail", 0.45f, 1.85f));
		}
	}
	
	private IEnumerator ShowAd (string at, float xval, float yval) {
		
		yield return new WaitForSeconds(Random.Range(xval, yval));
		
		if(FindObjectOfType<JAdController>()){
			
			FindObjectOfType<JAdController>().ShowAd(at);
		}
	}
	
	private void SendDataToGoogle () {
		
		if(jGoogleAnalytics){
			
			jGoogleAnalytics.SendView("Level Failed");
			
			jGoogleAnalytics.SetKey("SCREEN","LevelFailed");
			jGoogleAnalytics.SendEvent (
				"Level",
				string.Empty + PlayerPrefs.GetInt("Level"),
				"Failed");
		}
	}
	
	private void ShowCBannerAds (){
		
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().ShowBanner();
		}
	}
	
	public void SetText (string textFailed) {
		
		levelFailedDTxt.text = "Enemy Killed " + textFailed;

		strokLfTxt.text = levelFailedDTxt.text;
		
		// The treasure count is read before it is reset, so a second call would report 0 treasures
		// lost.
		treasureLostTxt.text = "You Loss " + PlayerPrefs.GetInt("TreasureCollected") + " Treasures";
		strokTreTxt.text = treasureLostTxt.text;
		
		PlayerPrefs.SetInt("TreasureCollected", 0);


	}

	private void Update () {
	
	}
}
