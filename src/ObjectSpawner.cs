/*
 * Spawns treasure prefabs and refreshes the coin HUD. LoadTreasure places the first prefab three
 * units along x from the given object. LoadTreasureAnimated spawns the second prefab, enables its
 * audio when sound is ON, and destroys it after 1.25 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectSpawner : MonoBehaviour {

	public GameObject[] objectToSpawn;
	private HUDController hudControl;

	void Start () {
		hudControl = FindObjectOfType<HUDController>();
	}

	public void LoadTreasure(GameObject gameObj)
	{
		GameObject TempGameObj = Instantiate (objectToSpawn[0]);
		TempGameObj.transform.position = new Vector3 (gameObj.transform.position.x+3, gameObj.transform.position.y,gameObj.transform.position.z);
	}

	public void LoadTreasureAnimated(GameObject gameObj){
		GameObject TempGameObj = Instantiate (objectToSpawn[1]);
		if (PlayerPrefs.GetString ("Sound") == "ON") {
			TempGameObj.GetComponent<AudioSource> ().enabled = true;
		}
		Destroy (TempGameObj, 1.25f);
		StartCoroutine (AnimatedCoinInGame());
	}
///Always update Hud
	IEnumerator AnimatedCoinInGame(){
		// The HUD update starts 0.45 seconds after the animated coin spawns. If the cached
		// HUDController is gone, it is found again.
		yield return new WaitForSeconds (0.45f);
		if (!hudControl) {
			hudControl = FindObjectOfType<HUDController> ();
		}
		hudControl.coinAnim.GetComponent<Animator> ().Play (0);
		hudControl.noOfTresureTxt.text = PlayerPrefs.GetInt ("TreasureCollected") + string.Empty;
	}

	void Update () {
		
	}
}
