/*
 * Toast message panel. SetMessage writes the same text to both TextMesh fields, and EnterPanel and
 * ExitPanel play enter or exit animations on every child JUIAnimation. Other panels check whether
 * a ToostPanel exists to block their own actions.
 */
using UnityEngine;

public class ToostPanel : MonoBehaviour {



	public TextMesh messageTxt,stockMsg;

	// Use this for initialization
	void Start () {
	

       
	}

	public void SetMessage(string msg){

		messageTxt.text = msg;
		stockMsg.text = msg;

	}

    void LoadEffect()
    {

    }

	/// <summary>
	/// The OK handler runs LoadEffect, which is empty, and then closes the panel.
	/// </summary>
	void OKAmazingEvent(){
        LoadEffect();
        ExitPanel ();
	}





	public void ExitPanel(){
		
		JUIAnimation[] panelAnim = transform.GetComponentsInChildren<JUIAnimation> ();

		foreach (JUIAnimation anim in panelAnim) {	
			anim.StartAnimationWithParam (JUIAnimation.AnimationType.ExitNavBar);
		}


		// The panel is destroyed 1.25 seconds later, after the exit animations.
		Destroy (this.gameObject, 1.25f);
	}

	public void EnterPanel(){

		JUIAnimation[] panelAnim = transform.GetComponentsInChildren<JUIAnimation> ();

		foreach (JUIAnimation anim in panelAnim) {	
			anim.StartAnimationWithParam (JUIAnimation.AnimationType.EnterNavBar);
		}

	}


	// Update is called once per frame
	void Update () {
		
	}
}
