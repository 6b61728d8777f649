/*
 * Holds three Animator references, and its lifecycle methods do nothing.
 */
using UnityEngine;

public class PlayerControllerSetter : MonoBehaviour {

	public Animator p1;
	public Animator p2;
	public Animator p3;


	void Awake () {
	}


	void Start () {
		
	}


	void Update () {
		
	}
}
