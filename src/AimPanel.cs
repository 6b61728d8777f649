/*
 * Shows an objective string on two text meshes, slides its JUIAnimation child in, and on OK slides
 * it out and removes the panel.
 */
using UnityEngine;

public class AimPanel : MonoBehaviour {
	public TextMesh noOfEnemyText;
	public TextMesh strockNoOfE;

	// Use this for initialization
	void Start () {
	
	}
	
	public void StartAnimationEvent()
	{
		transform.GetComponentInChildren<JUIAnimation>().StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
	}

	public void SetAim(string s)
	{
		noOfEnemyText.text = s;
		strockNoOfE.text = noOfEnemyText.text;
	}
	
	void OKEvent(){
		transform.GetComponentInChildren< JUIAnimation>().StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
		// The 0.65 s delay lets the exit animation play before the panel is destroyed.
		Destroy(this.gameObject,0.65f);
	}
	void Update () {
	
	}
	
	
}
