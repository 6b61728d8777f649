/*
 * Shows a five-second countdown, one text step per second, then destroys its own object and asks
 * the GameManager found at Start to show the level-complete page.
 */
using UnityEngine;
using System.Collections;

public class LevelCounter : MonoBehaviour {
	
	public TextMesh textM;
	
	GameManager gameManager;
	
	private void Start () {
		gameManager = FindObjectOfType<GameManager>();
		StartCoroutine (StartCounter ());
	}
	
	private IEnumerator StartCounter () {
		
		textM.text = "Level Will Completed In 5";
		
		yield return new WaitForSeconds(1.0f);
		
		textM.text = "Level Will Completed In 4";
		
		yield return new WaitForSeconds(1.0f);
		
		textM.text = "Level Will Completed In 3";
		
		yield return new WaitForSeconds(1.0f);
		
		textM.text = "Level Will Completed In 2";
		yield return new WaitForSeconds(1.0f);
		
		textM.text = "Level Will Completed In 1";
		yield return new WaitForSeconds(1.0f);
		
		// Destroy takes effect at the end of the frame, so the call below still runs.
		Destroy(gameObject);
		
		gameManager.LoadLevelCompletePage ();
	}

	private void Update () {
	
	}
}
