using UnityEngine;

/// <summary>
/// The in-game HUD: the coin animation and the treasure count, which ObjectSpawner updates.
/// </summary>
public class HUDController : MonoBehaviour {

	public GameObject coinAnim;
	public TextMesh noOfTresureTxt;

	void Start () {
		
	}

	void Update () {
		
	}
}
