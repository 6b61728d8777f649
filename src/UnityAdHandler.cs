using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds a button reference only. Every method here is empty.
/// </summary>
public class UnityAdHandler : MonoBehaviour {
	 public Button ShowAdBtn;
	void Start() {
		
	}
	void OpenUnityAd() {
		
	}

	// Update is called once per frame
	void Update() {
		
	}
}
