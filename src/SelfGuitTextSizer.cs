/*
 * Sets this GUIText's font size to screen width divided by 24 (for example, 1920 gives 80).
 */
using UnityEngine;

public class SelfGuitTextSizer : MonoBehaviour {

	private GUIText thisText;
	
	void Awake () {		
		thisText=GetComponent<GUIText>();
	}

	void Start () {
		thisText.fontSize=Screen.width/24;
	}
	
	void Update () {
	}
}
