/*
 * A clickable GUITexture that calls SignIn or SignOut on the scene's JFacebook. The action is
 * chosen by comparing the current texture's name with signIn's name. Start shows the signOut
 * texture when JFacebook reports an existing connection, and ChangeTextureTo lets other code
 * switch the icon (1 gives signOut, anything else signIn). Clicks are handled only while a
 * JGameServices exists. Each handled click also reports a "Facebook Page" view when a
 * JGoogleAnalytics was found at start.
 */
using UnityEngine;

public class SignInFacebook : MonoBehaviour {
	public Texture2D signIn,signOut;
	private JFacebook jFacebook;
	private JGoogleAnalytics jGoogleAnalytics;

	// Use this for initialization
	void Start () {
		if(FindObjectOfType<JFacebook>()){
			jFacebook=FindObjectOfType<JFacebook>();
			
			if(jFacebook.isAlreadyConnected()){
				GetComponent<GUITexture>().texture=signOut;
			}		
		}

		if(FindObjectOfType<JGoogleAnalytics>()){
			jGoogleAnalytics=FindObjectOfType<JGoogleAnalytics>();
		}
		
	}

	void CheckParticularAction(){
		
		if(GetComponent<GUITexture>().texture.name==signIn.name){
			Debug.Log("Doing That");
			MakeSignIn();		
		}else{			
			MakeSignOut();
		}
		
	}
	
	void MakeSignOut(){		
		if(!jFacebook){			
			jFacebook=FindObjectOfType<JFacebook>();
		}
		
		jFacebook.SignOut();
		
	}
	void MakeSignIn(){			
		if(!jFacebook){			
			jFacebook=FindObjectOfType<JFacebook>();
		}		
		
		jFacebook.SignIn();		
	}
	
	public void ChangeTextureTo(int val){
			
		if(val==1){
			GetComponent<GUITexture>().texture=signOut;
		}else{
			GetComponent<GUITexture>().texture=signIn;
		}
	}


	// Update is called once per frame
	void Update () {
		ButtonClick();
	}
	
	void ButtonClick(){
		if(FindObjectOfType<JGameServices>()){
			if(GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)){
				if(Input.GetMouseButtonDown(0)){
					Debug.Log("Doing This");
					CheckParticularAction();
					SendDataTypeScreen();
				}
			}	
		}
	}	
	
	void SendDataTypeScreen(){
		if(jGoogleAnalytics){
			jGoogleAnalytics.SendView("Facebook Page");
		}
	}


}
