/*
 * Starts a 30-minute countdown in Start by saving its deadline under "CurrentLive". Fifteen
 * seconds later it registers the shared static "NextLiveTimer" delegate, which formats the time
 * left as mm:ss. Update refreshes the GUIText on this GameObject every updateDelay seconds from
 * the static words table, so keys name entries shared by all instances.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class TimerForAllTimers : MonoBehaviour
{

	public delegate string Word();

	private DateTime nextTime;

	/// <summary>
	/// The flag is static so the shared key is added only once; a second Add of the same key would
	/// throw.
	/// </summary>
	static bool initialized = false;

	public float updateDelay = 0.0f;
	public string text;
	public string[] keys;
	private float lastTime = 0.0f;

	public static Dictionary<string, Word> words = new Dictionary<string, Word>();
	static Word oa;

	TimeSpan extraSpan = new TimeSpan (0, 30, 0);

	// Use this for initialization
	void Start ()
	{


		// Every Start overwrites CurrentLive, restarting the full 30 minutes.
		nextTime = DateTime.Now + extraSpan;
			
		PlayerPrefs.SetString ("CurrentLive", nextTime.ToString ());





		StartCoroutine (TestTimeStart ());





	}



	void Awake ()
	{
	}


	static void Initialize ()
	{


		words.Add ("NextLiveTimer", () => {
			TimeSpan span =System.Convert.ToDateTime( PlayerPrefs.GetString ("CurrentLive"))- DateTime.Now;
			if (span.TotalSeconds <= 0) {
				return "00:00";
			}
			return string.Format("{0:00}:{1:00}", span.Minutes, span.Seconds);
		});



		initialized = true;
	}

	IEnumerator TestTimeStart () {

		yield return new WaitForSeconds (15f);
		// For the first 15 seconds "NextLiveTimer" is not in the table, so its slot in the label
		// is an empty string.
		if (!initialized) {
			Initialize ();
		}
		Debug.Log ("Setting");

		SetTime ();
	}




	/// <summary>
	/// Formats the time left to this instance's nextTime, giving "00:00" once it has passed.
	/// </summary>
	string  SetTime ()
	{
		TimeSpan span = nextTime - DateTime.Now;
		if (span.TotalSeconds <= 0) {
			return "00:00";
		}
		return string.Format ("{0:00}:{1:00}", span.Minutes, span.Seconds);
	}





	void UpdateLabel ()
	{
		object[] parms = new object[keys.Length];

		for (int i = 0; i < keys.Length; i++) {
			if (words.ContainsKey (keys [i])) {
				parms [i] = words [keys [i]] ();
			} else {
				parms [i] = string.Empty;
			}
		}

		// A GUIText component is required on the same GameObject.
		GetComponent<GUIText > ().text = string.Format (text, parms);	
	}

	void Update ()
	{
		if (updateDelay <= 0.0f)
			return;

		if (lastTime + updateDelay > Time.unscaledTime)
			return;

		lastTime = Time.unscaledTime;

		UpdateLabel ();
	}


}
