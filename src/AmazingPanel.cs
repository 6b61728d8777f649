/*
 * A message panel: SetMessage writes both text meshes, EnterPanel and ExitPanel run the enter or
 * exit animation on every JUIAnimation child, and ExitPanel destroys the panel 1.25 s later.
 */
using UnityEngine;

public class AmazingPanel : MonoBehaviour {
	public TextMesh messageTxt;
	public TextMesh stockMsg;

	// Use this for initialization
	void Start () {
	
	}
	
	public void SetMessage(string msg)
	{
		messageTxt.text = msg;
		stockMsg.text = msg;
	}
	


	void ShareForAchivement(){
		
		// With a LevelComplete present, the share sends its achievement text; otherwise it posts
		// the general message. Without a JFacebook, nothing happens.
		if(FindObjectOfType<LevelComplete>()==true){
			if(FindObjectOfType<JFacebook>()==true){
				FindObjectOfType<JFacebook>().GiveRequestForMiddle(FindObjectOfType<LevelComplete>().GetAchivementText()); 
			}
		}else if(FindObjectOfType<JFacebook>()==true){
			FindObjectOfType<JFacebook>().PostMsg();		
		}
		
	}
	
	void LoadEffect(){
		
	}
	
	void OKAmazingEvent(){
		if(FindObjectOfType<LevelComplete>()==true){
			// Opens the claim panel before this panel starts its exit.
			FindObjectOfType<LevelComplete>().LoadClaimPanel();
		}
		
		LoadEffect();
		
		
		
		ExitPanel();
	}
	
	public  void ExitPanel(){
		foreach (JUIAnimation jAnim in transform.GetComponentsInChildren< JUIAnimation>()) {
			
			jAnim.StartAnimationWithParam(JUIAnimation.AnimationType.ExitNavBar);
			
			
		}
		
		Destroy(this.gameObject,1.25f);
		
		
	}

	public  void EnterPanel(){
		foreach (JUIAnimation jAnim in transform.GetComponentsInChildren< JUIAnimation>()) {
			
			jAnim.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
		}
		
		
	}
	void Update () {
	
	}
	
	
}
