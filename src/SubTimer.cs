/*
 * Countdown label that reads a deadline stored as a date string under prefString. Awake registers,
 * under dicKeyType, a delegate that returns mm:ss until that deadline. Once the deadline passes,
 * the delegate sends GainSomethingByTime to this GameObject and, if shouldContinuToNextTime is
 * set, first stores a new deadline. Update calls UpdateLabel every updateDelay seconds of unscaled
 * time, and UpdateLabel fills the text format with one delegate result per entry in keys.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class SubTimer : MonoBehaviour
{


	public delegate string lootWord();

	public float updateDelay = 0.0f;
	public string emptyText = string.Empty;
	public string text;
	public string[] keys;
	private float lastTime = 0.0f;

	public TextMesh timeText,strockTimeTxt;
	public GUIText timeTextGui;
	public string prefString;
	public int minuteToGo = 30;
	public bool shouldContinuToNextTime;
	public int secondsToGo;
	public int hoursToGo;

	public string  dicKeyType;

	/// <summary>
	/// Each instance has its own dictionary, which Initialize fills with only the dicKeyType entry.
	/// </summary>
	public Dictionary<string,lootWord>   lootWords = new Dictionary<string,lootWord> ();
	bool initialized = false;


	// Use this for initialization
	void Start ()
	{


	}



	void Awake ()
	{
		if (!initialized) {
			Initialize ();
		}
	}







	void Initialize ()
	{


		lootWords.Add (dicKeyType, () => {
			TimeSpan span = System.Convert.ToDateTime (PlayerPrefs.GetString (prefString)) - DateTime.Now;
			// Without continuation the deadline stays in the past, so every refresh after expiry
			// sends GainSomethingByTime again and shows emptyText.
			if (span.TotalSeconds <= 0) {


				if (shouldContinuToNextTime) {
					Debug.Log ("Sala yah ku update hora");
					// The new deadline is hoursToGo:minuteToGo:secondsToGo from now, 30 minutes
					// with the defaults.
					TimeSpan extraTime = new TimeSpan (hoursToGo, minuteToGo, secondsToGo);
					DateTime nextTime = DateTime.Now + extraTime;
					PlayerPrefs.SetString (prefString, nextTime.ToString ());
					UpdateStuff ();
				} else {
					UpdateStuff ();
				}


				return emptyText;
			}
			// Only minutes and seconds are shown, so 1 h 05 m 30 s displays as "05:30".
			return string.Format ("{0:00}:{1:00}", span.Minutes, span.Seconds);
		});



		initialized = true;

	}



	/// <summary>
	/// Receives the "StartNextTime" message that TrainingPanel.Train sends to its own GameObject,
	/// and restarts the countdown.
	/// </summary>
	void StartNextTime ()
	{
		TimeSpan extraTime = new TimeSpan (hoursToGo, minuteToGo, secondsToGo);
		DateTime nextTime = DateTime.Now + extraTime;
		PlayerPrefs.SetString (prefString, nextTime.ToString ());
	}




	void UpdateLabel ()
	{
		object[] parms = new object[keys.Length];

		for (int i = 0; i < keys.Length; i++) {
			if (lootWords.ContainsKey (keys [i])) {
				parms [i] = lootWords [keys [i]] ();
			} else {
				parms [i] = emptyText;
			}
		}

		// strockTimeTxt is written only when timeText is assigned.
		if (timeText) {
			timeText.text = string.Format (text, parms);
			strockTimeTxt.text = timeText.text;
		}
		if (timeTextGui) {
			timeTextGui.text = string.Format (text, parms);
		}

	}

	void Update ()
	{
		// An updateDelay of 0, the default, disables the refresh completely.
		if (updateDelay <= 0.0f)
			return;

		if (lastTime + updateDelay > Time.unscaledTime)
			return;

		lastTime = Time.unscaledTime;

		UpdateLabel ();
	}



	private void UpdateStuff ()
	{

		// DontRequireReceiver lets expiry pass quietly when no component on the object handles
		// GainSomethingByTime. TrainingPanel is one such handler.
		SendMessage ("GainSomethingByTime", SendMessageOptions.DontRequireReceiver);

	}


}
