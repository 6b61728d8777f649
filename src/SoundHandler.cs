/*
 * Plays the player-death and enemy-hurt clips. A request is ignored while that clip is already
 * playing, so repeated calls don't restart it.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	public AudioSource playerDie;
	public AudioSource enemyHurt;

	void Start () {
		
	}

	/// <summary>
	/// Calls the ifPlayer is dead.
	/// </summary>
	public void PlayPlayerDieSound(){
		if (!playerDie.isPlaying) {
			playerDie.Play ();
		}
	}
	public void PlayEnmeyHurtSound(){
		if (!enemyHurt.isPlaying) {
			enemyHurt.Play ();
		}
	}

	void Update () {
		
	}
}
