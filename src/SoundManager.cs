/*
 * Shows and toggles the Sound and Music settings, which are stored as ON/OFF strings in
 * PlayerPrefs. Awake syncs both icon sprites to the stored values, and each switch method flips a
 * value and its icon together.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public SpriteRenderer musicREn;
	public SpriteRenderer soundRen;
	public Sprite soundOn;
	public Sprite soundOff;
	public Sprite musicOn;
	public Sprite musicOff;
	void CheckSound(){
	if (PlayerPrefs.GetString ("Sound") == "ON") {
			soundRen.sprite = soundOn;
		} else {
			soundRen.sprite = soundOff;
		}
	}
	void Awake(){
		CheckSound ();	
		CheckMusic ();
	}
	void CheckMusic () {
		if (PlayerPrefs.GetString ("Music") == "ON") {
			musicREn.sprite = musicOn;
		} else {
			musicREn.sprite = musicOff;
		}
	}
	void Start () {
		
	}
	void Update () {
		
	}
	void SwitchSound(){
		if (PlayerPrefs.GetString ("Sound") == "ON") {
			PlayerPrefs.SetString ("Sound", "OFF");
			soundRen.sprite = soundOff;
		} else {
			PlayerPrefs.SetString ("Sound", "ON");
			soundRen.sprite = soundOn;
		}
	}
	/// <summary>
	/// Turning music off destroys the InGameMusicController object. Turning it on asks GameManager
	/// to load the background sound. Each step runs only if that object exists in the scene.
	/// </summary>
	void SwitchMusic(){
		Debug.Log ("What is here");
		if (PlayerPrefs.GetString ("Music") == "ON") {
			PlayerPrefs.SetString ("Music", "OFF");
			musicREn.sprite = musicOff;
			if (FindObjectOfType<InGameMusicController> ()) {
				Destroy (FindObjectOfType<InGameMusicController> ().gameObject);
			}
		} else {
			PlayerPrefs.SetString ("Music", "ON");
			musicREn.sprite = musicOn;
			if (FindObjectOfType<GameManager> ()) {
				FindObjectOfType<GameManager> ().LoadBgSound ();
			}
		}
	}
}
