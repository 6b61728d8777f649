/*
 * Toggles game-services sign-in from a GUITexture button whose current texture holds the state:
 * the sign-in texture means the next click signs in, and any other texture means it signs out.
 * Update checks each frame for a left click inside the button's screen rect, but only while a
 * JGameServices exists, then runs the action and sends an analytics screen view. ChangeTextureTo
 * lets other code set the state: 1 shows sign-out, and any other value shows sign-in.
 */
using UnityEngine;

public class SignInGoogle : MonoBehaviour {

	public Texture2D signIn, signOut;
	JGameServices jGameServices;
	JGoogleAnalytics jGoogleAnalytics;
	void Start () {
	
		if(FindObjectOfType<JGameServices>()==true){
			jGameServices = FindObjectOfType<JGameServices>();
			
			if(jGameServices.isAlreadyConnected()){
				
				this.GetComponent<GUITexture>().texture = signOut;
				
			}
			
		}
		
		if(FindObjectOfType<JGoogleAnalytics>()==true){
			jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();
		}
	}
	
	void CheckParticularAction(){
		
		// Compares texture names, so signIn and signOut must have different names.
		if(this.GetComponent<GUITexture>().texture.name==signIn.name){
			
			Debug.Log("Doing That");
			
			MakeSignIn();
			
		}else{
			
			MakeSignOut();
			
		}
		
	}
	
	void MakeSignOut(){
		
		if(jGameServices==false){
			jGameServices = FindObjectOfType<JGameServices>();
		}
		
		jGameServices.SignOut();
		
	}
	
	void MakeSignIn(){
		
		if(jGameServices==false){
			jGameServices = FindObjectOfType<JGameServices>();
		}
		
		jGameServices.SignIn();
		
	}
	
	public void ChangeTextureTo(int val){
		
		if(val==1){
			
			this.GetComponent<GUITexture>().texture = signOut;
			
		}else{
			
			this.GetComponent<GUITexture>().texture = signIn;
			
		}
		
	}
	
	
	void Update(){
		
		
		ButtonClick();
		
	}
	
	void ButtonClick(){
		
		if(FindObjectOfType<JGameServices>()==true){
			
			if(this.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)){
				
				if(Input.GetMouseButtonDown(0)){
					
					Debug.Log("Doing This");
					
					CheckParticularAction();
					
					SendDataTypeScreen();
				}
			}
			
			
		}
		
		
		
		
	}
	
	void SendDataTypeScreen(){
		
		if(jGoogleAnalytics==true){
			
			jGoogleAnalytics.SendView("Google Sign Page");
			
		}
		
	}
	
	
}
