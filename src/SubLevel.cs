using UnityEngine;

public class SubLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// The GameObject's name must parse as an integer, or Start throws a FormatException.
		int clickNo = int.Parse (gameObject.name);

	}



	// Update is called once per frame
	void Update () {
		
	}
}
