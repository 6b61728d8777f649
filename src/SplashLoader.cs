/*
 * Stretches the splash background over the whole screen, then loads the Menu scene after four
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class SplashLoader : MonoBehaviour {
	
	public GUITexture bg;
	
	
	void Start () {
		
		bg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		StartCoroutine(LoadMenu());
		
		
	}
	
	IEnumerator LoadMenu(){
		yield return new WaitForSeconds(4);
		Application.LoadLevel("Menu");
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
}
