/*
 * Applies the inspector sorting order to this TextMesh's renderer at start.
 */
using UnityEngine;

public class SortingHandler : MonoBehaviour {

	public int sortingOrder;
	void Start () {
		GetComponent<TextMesh> ().GetComponent<Renderer> ().sortingOrder = sortingOrder;
	}
	void Update () {
		
	}
}
