using UnityEngine;

public class SelfTextSizer : MonoBehaviour {

	//When using font use this script for ui scalling;
	public int size=24;


	void Start () {
		// Font size scales with screen width; with size 24, a 1920-pixel screen gives 80.
		GetComponent<GUIText> ().fontSize = Screen.width / size;
	}

	void Update () {
		
	}
}
