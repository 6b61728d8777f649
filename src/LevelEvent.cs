/*
 * Sets a level button's sprite and isLock from PlayerPrefs. The object's name is parsed as the
 * level number, and only a stored "false" counts as unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelEvent : MonoBehaviour {

	private int levelNo;
	public Sprite playedIcon;
	public Sprite unPlayedIcon;
	public bool isLock;

	private void Start () {
	
		levelNo = int.Parse(gameObject.name);

		if (PlayerPrefs.GetString("IsLevelLocked" + levelNo) == "false") {

			GetComponent<SpriteRenderer>().sprite = playedIcon;
			isLock = false;
		}
		else {

			GetComponent<SpriteRenderer>().sprite = unPlayedIcon;
			isLock = true;
		}
	}

	private void Update () {
	
	}
}
