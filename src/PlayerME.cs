/*
 * Empty behaviour, since Start and Update have no effect.
 */
using UnityEngine;

public class PlayerME : MonoBehaviour {

	void Start () {
	}

	void Update () {
		
	}
}
