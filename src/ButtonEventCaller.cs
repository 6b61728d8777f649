/*
 * Button handlers for sharing an achievement, restarting the level, going back to the Menu scene
 * and hiding the ad banner.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonEventCaller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void ShareForAchivement(){
		
		if(FindObjectOfType<LevelComplete>()==true){
			if(FindObjectOfType<JFacebook>()==true){
				FindObjectOfType<JFacebook>().GiveRequestForMiddle(FindObjectOfType<LevelComplete>().GetAchivementText()); 
			}
		}else if(FindObjectOfType<JFacebook>()==true){
			FindObjectOfType<JFacebook>().PostMsg();		
		}
		
	}
	
	
	void RetryLevel(){
		
		// Volume and time scale are global, so they are reset here; otherwise their current values
		// would carry into the loaded scene.
		AudioListener.volume = 1;
		Time.timeScale =1;
		HideBanner();
		// Reloads the active scene by name, which restarts the level.
		SceneManager .LoadScene(SceneManager.GetActiveScene().name);
		
		
	}
	
	void Home(){
		AudioListener.volume = 1;
		Time.timeScale =1;
		HideBanner();
		SceneManager .LoadScene("Menu");
		
	}
	
	
	void HideBanner(){
		
		if(FindObjectOfType<JAdController>()==true){
			
			FindObjectOfType<JAdController>().HideBanner();
			
		}
		
	}
	
	
	void Sound(){
		
		
		
		
	}

	void Music(){
		
		
		
		
	}

	
	void Update () {
	
	}
}
