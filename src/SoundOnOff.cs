using UnityEngine;

public class SoundOnOff : MonoBehaviour {

	public Texture onTexture,OffTexture;
	void Awake () {
		
		FirstTimeSoundOn();
		CheckSound();
		
	}
	
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(transform.GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition)){
			
			if(Input.GetMouseButtonDown(0)){
				
				SwitchSound();
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Runs once per install. GetInt returns 0 for a missing key, so sound defaults to ON and the
	/// flag is then set to 1.
	/// </summary>
	void FirstTimeSoundOn(){
		
		if(PlayerPrefs.GetInt("OneTimeSoundCheck")==0){
			
			Debug.Log("SoundOn");
			
			PlayerPrefs.SetString("Sound","ON");
			
			PlayerPrefs.SetInt("OneTimeSoundCheck",1);
			
			AudioListener.volume = 1;
			
			
		}
		
		
	}
	
	void CheckSound(){
		
		// Any stored value other than "ON", including an unset key, counts as muted.
		if(PlayerPrefs.GetString("Sound")!="ON"){
			
			AudioListener.volume = 0;
			
			transform.GetComponent<GUITexture>().texture = OffTexture;
			
		}else{
			
			AudioListener.volume = 1;
			
			transform.GetComponent<GUITexture>().texture = onTexture;
			
		}
		
	}
	
	/// <summary>
	/// Flips the stored value, the texture and the listener volume together so they stay in step.
	/// </summary>
	void SwitchSound(){
		
		if(PlayerPrefs.GetString("Sound")!="ON"){
			transform.GetComponent<GUITexture>().texture = onTexture;
			Debug.Log("On");
            PlayerPrefs.SetString("Sound", "ON");
            
			AudioListener.volume = 1;
		}else{
			
			AudioListener.volume = 0;
			transform.GetComponent<GUITexture>().texture = OffTexture;
            PlayerPrefs.SetString("Sound", "OFF");
            
            Debug.Log("Off");
		}
		
		
	}
	
}
