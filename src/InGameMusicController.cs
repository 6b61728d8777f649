using UnityEngine;

/// <summary>
/// The level's background music object; GameManager creates it and SoundManager destroys it.
/// </summary>
public class InGameMusicController : MonoBehaviour {

	void Start () {
		GetComponent<AudioSource> ().Play ();
	}

	void Update () {
		
	}
}
