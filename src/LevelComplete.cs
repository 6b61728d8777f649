/*
 * Runs the level-complete screen. Start advances the saved "Level" number first, so the time text,
 * medal name, unlock and analytics calls that follow all use the new value. It sizes each
 * GUITexture to the screen, builds or replays the page prefab, and fires ad, push and game-service
 * calls that each do nothing when their component is absent. Update then polls the mouse every
 * frame, both against GUITexture rects for the back, store, leaderboard and achievement buttons
 * and by a 2D raycast for level buttons. The power, coin and gem store fields together allow only
 * one store panel at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : CurrencyManager {
	
	public GUITexture bg;
	public GUITexture panelUp;
	public GUITexture backBtn;
	public GUITexture plusBolt;
	public GUITexture plusCoin;
	public GUITexture plusDiamond;
	public GUITexture powerSymbol;
	public GUITexture coinSymbol;
	public GUITexture diamondSymbol;
	public GUITexture leadGui;
	public GUITexture achGui;

	protected GameObject lootPanel;
	protected GameObject trainPanel;

	public TextMesh theTimeDetail;
	public TextMesh unlockAchText;
	public TextMesh strokeTime;
	public TextMesh achStrock;

	private JGoogleAnalytics jGoogleAnalytics;

	public float restSeconds;
	public int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	private int countDownSeconds;
	private string currentAch;

	public GameObject claimPanel;
	public GameObject amazingPanelPref;
	private GameObject amazingPanel;
	public GameObject levelCompletePagePref;
	public GameObject levelComPage;

	public GameObject powerStorePref;
	public GameObject coinsStorePref;
	public GameObject gemsStorePref;
	protected GameObject powerStore;
	protected GameObject coinsStore;
	protected GameObject gemsStore;

	/// <summary>
	/// Reference layout size; GuiTextureSizer scales each design size by the ratio of the real
	/// screen to these values.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;
	public Camera cam;
	private void Start () {
		PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
		jGoogleAnalytics = FindObjectOfType<JGoogleAnalytics>();

		GuiTextureSizer(bg, 1280, 800);
		GuiTextureSizer(panelUp, 1280, 79);
		GuiTextureSizer(backBtn, 201, 82);
		GuiTextureSizer(plusBolt, 252, 58);
		GuiTextureSizer(plusCoin, 252, 58);
		GuiTextureSizer(plusDiamond, 252, 58);
		GuiTextureSizer(powerSymbol, 83, 74);
		GuiTextureSizer(coinSymbol, 55, 74);
		GuiTextureSizer(diamondSymbol, 54, 65);
		GuiTextureSizer(leadGui, 103, 99);
		GuiTextureSizer(achGui, 88, 90);
		SetText();
		UpdateCoinsAndGems();
		LoadLevelCompletePage();
		UnLockLevels();
		// Invoke finds the method by its name after 0.15 seconds, so renaming ShowCBannerAds
		// silently stops this call.
		Invoke("ShowCBannerAds", 0.15f);
		AddPushwoosh();
		SendDataToGoogle ();
		SubmitScore();
		UnlockAch();
		ShowUninonBanner ();
	}
	private void ShowUninonBanner(){
		
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().ShowBanner();
		}
	}
	private void HideUninonBanner(){
		
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().HideBanner();
		}
	}

	private void SendDataToGoogle(){
		
		if(jGoogleAnalytics){
			jGoogleAnalytics.SendView("Level Completed");

			jGoogleAnalytics.SetKey("SCREEN","LevelCompleted");
			jGoogleAnalytics.SendEvent (
				"Level",
				string.Empty + PlayerPrefs.GetInt("Level"),
				"Completed");
		}
	}
	private void ShowCBannerAds (){
		
		// Sends to whichever object is named "AdController", unlike the other ad calls here, which
		// look up JAdController by type.
		if(GameObject.Find("AdController")){
			GameObject.Find("AdController").SendMessage("ShowCBannerAds");
		}
	}
	private void AddPushwoosh (){
		
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().AddPushWoosh();
		}
	}
	
	/// <summary>
	/// Waits a random time between xval and yval seconds before asking JAdController to show the ad
	/// placement named by at.
	/// </summary>
	private IEnumerator ShowAd (string at, float xval, float yval){
		
		yield return new WaitForSeconds(Random.Range(xval, yval));
		
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().ShowAd(at);
		}
	}
	private void UnLockLevels(){
		
		// Only outside training, this grants one life and marks the just-advanced level unlocked
		// with the string "false", which LevelEvent reads to pick its icon.
		if(PlayerPrefs.GetInt("TrainingSection") <= 0){
			PlayerPrefs.SetInt("CurrentLives", PlayerPrefs.GetInt("CurrentLives") + 1);
			PlayerPrefs.SetString("IsLevelLocked" + PlayerPrefs.GetInt("Level"), "false");
		}
	}
	
	private void SetText(){
		// Both times are truncated to whole seconds before subtracting, so Time.time 130.9 and
		// StartTime 5.4 give 125.
		int elapsedSeconds = ((int)Time.time - (int)PlayerPrefs.GetFloat("StartTime"));
		
		// countDownSeconds is not assigned in this class, so it stays 0 and restSeconds is minus
		// the elapsed time.
		restSeconds = countDownSeconds - elapsedSeconds;
		
		if (restSeconds == 60) {
			
			print("One Minute Left");
		}
		
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		// Abs turns the negative parts into display values: -125 % 60 is -5 and -125 / 60 is -2,
		// which shows as "02:05".
		displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
		displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
		
		GUI.color = Color.white;
		
		
		string timerText = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
		
		theTimeDetail.text = "Completed Level In " + timerText;
		strokeTime.text = theTimeDetail.text;
		// GetAchivementText also writes achievement keys to PlayerPrefs, so building this text has
		// side effects.
		unlockAchText.text = "You Have Achieve The Medal - " + GetAchivementText ();
		achStrock.text = unlockAchText.text;
		
	}
	
	//STRING GET
	public string GetAchivementText () {
		
		// Runs on the already incremented level. Levels not listed keep whatever currentAch held
		// before, which is null on the first call.
		switch (PlayerPrefs.GetInt ("Level")) {
			
		case 1:
			currentAch = "Fighter";
			break;
			
		case 2:
			currentAch = "Empire";
			break;
			
		case 4:
			currentAch = "Royal";
			break;
			
		case 8:
			currentAch = "Hunter";
			break;
			
		case 12:
			currentAch = "The Witch Hunter";
			break;
			
		case 15:
			currentAch = "The Warrior";
			break;
			
		case 18:
			currentAch = "Samurai Master";
			break;
			
		case 20:
			currentAch = "One Man Legend";
			break;
		
		case 21:
			currentAch = "Samurai Warrior";
			break;
			
		case 22:
			currentAch = "The Real Samurai";
			break;
		}

		// Kill thresholds are checked from the highest down, and the first match returns and
		// overrides the level medal. With 300 kills, for example, Ach14 is set to "false" and
		// "Rising  Samurai" is returned.
		if (PlayerPrefs.GetInt ("EnemyKilled") >= 600) {
			PlayerPrefs.SetString ("Ach15", "false");
			currentAch = "Master Samurai";
			return currentAch;
		}

		if (PlayerPrefs.GetInt ("EnemyKilled") >= 250) {
			PlayerPrefs.SetString ("Ach14", "false");
			currentAch = "Rising  Samurai";
			return currentAch;
		}

		if (PlayerPrefs.GetInt ("EnemyKilled") >= 50) {
			PlayerPrefs.SetString ("Ach8", "false");
			currentAch = "The Legend";
			return currentAch;
		}

		if (PlayerPrefs.GetInt ("EnemyKilled") >= 40) {
			PlayerPrefs.SetString ("Ach6", "false");
			currentAch = "Crazy Hunter";
			return currentAch;
		}

		if (PlayerPrefs.GetInt ("EnemyKilled") >= 30) {
			PlayerPrefs.SetString ("Ach5", "false");
			currentAch = "Zombies Hunter";
			return currentAch;
		}

		return currentAch;
	}
	
	private void NextEvent () {
		
		// Does nothing while any store panel is open.
		if (powerStore || coinsStore || gemsStore) {
			
			return;
		}

		JUIAnimation[] ju = levelComPage.GetComponentsInChildren<JUIAnimation> ();
		foreach(JUIAnimation j in ju){
			
			j.StartAnimationWithParam (JUIAnimation.AnimationType.ExitNavBar);
		}

		// The medal text is computed again here, which repeats its PlayerPrefs writes.
		ShowAmazingMessage ("You Have Unlock\nOne Achievement\n" + GetAchivementText ());

	}
	
	public void LoadClaimPanel () {
		
		// The ad coroutine starts whether or not claimPanel is set.
		StartCoroutine(ShowAd("levelcom", 0.65f, 1.5f));
		
		if (claimPanel) {
			
			JUIAnimation[] ju = claimPanel.GetComponentsInChildren<JUIAnimation>();
			foreach(JUIAnimation j in ju){
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
		}
	}
	
	private void ShowAmazingMessage (string s) {
		
		// The panel is created once. While it exists, later calls are ignored and their message is
		// not shown.
		if (!amazingPanel) {

			amazingPanel = Instantiate(amazingPanelPref);
			
			JUIAnimation[] ju = amazingPanel.GetComponentsInChildren<JUIAnimation>();
			foreach(JUIAnimation j in ju){
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
			amazingPanel.GetComponent<AmazingPanel>().SetMessage(s);
		}
	}
	
	public void LoadLevelCompletePage () {
		
		// Both branches play the enter animation; only the first call instantiates the prefab.
		if (!levelComPage) {
			
			levelComPage = Instantiate(levelCompletePagePref);
			
			JUIAnimation[] ju = levelComPage.GetComponentsInChildren<JUIAnimation>();
			foreach(JUIAnimation j in ju){
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
		}
		else {
			
			JUIAnimation[] ju = levelComPage.GetComponentsInChildren<JUIAnimation>();
			
			foreach (JUIAnimation j in ju) {
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
		}
	}
	
	private void Update () {
		ButtonClick();
		
		Check2DCollisionButton ();
		
	}
	private void ButtonClick () {
		
		// Each button is a GUITexture whose screen rect is tested against the mouse in the frame
		// the left button goes down.
		if (backBtn.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			
			SceneManager.LoadScene ("Menu");
		}
		
		if (plusBolt.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			
			LoadPowerStore ();
		}
		
		if (plusCoin.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			
			LoadCoinsStore ();
		}
		
		if (plusDiamond.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			
			LoadGemsStore ();
		}
		
		if (leadGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			
			OpenLeaderBoard();
		}
		
		if (achGui.GetScreenRect ().Contains (Input.mousePosition) && Input.GetMouseButtonDown (0)) {
			
			OpenAchievements();
		}
	}
	
	private void OpenFacebook(){
		
		if(FindObjectOfType<JFacebook>()){
			
			FindObjectOfType<JFacebook>().PostMsg();
		}
	}
	
	private void OpenLeaderBoard(){
		
		if(FindObjectOfType<JGameServices>()){
			
			FindObjectOfType<JGameServices>().showLeaderBoard();
		}
	}
	
	private void OpenAchievements () {
		
		if (FindObjectOfType<JGameServices>()) {
			
			FindObjectOfType<JGameServices>().showAchievementsUI ();
		}
	}
	
	private void LoadPowerStore () {
		
		// This guard is shared by all three store loaders and refuses a new store while any store
		// exists.
		if (powerStore || coinsStore || gemsStore) {
			
			return;
		}

		if (!powerStore) {
			
			powerStore = Instantiate(powerStorePref);

			JUIAnimation[] ju = powerStore.GetComponentsInChildren<JUIAnimation>();
			foreach(JUIAnimation j in ju){
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
		}
	}
	
	private void LoadCoinsStore () {
		
		if (powerStore || coinsStore || gemsStore) {
			
			return;
		}
		if (!coinsStore) {
			
			coinsStore = Instantiate(coinsStorePref);
			
			JUIAnimation[] ju = coinsStore.GetComponentsInChildren<JUIAnimation>();
			foreach(JUIAnimation j in ju){
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
		}
	}
	
	private void LoadGemsStore () {
		
		
		if (powerStore || coinsStore || gemsStore) {
			
			return;
		}

		if (!gemsStore) {
			
			gemsStore = Instantiate(gemsStorePref);
			
			JUIAnimation[] ju = gemsStore.GetComponentsInChildren<JUIAnimation>();
			foreach(JUIAnimation j in ju){
				
				j.StartAnimationWithParam(JUIAnimation.AnimationType.EnterNavBar);
			}
		}
	}
	
	private void Check2DCollisionButton () {
		// A raycast with zero direction returns the collider under the cursor's world point; cam
		// must be set or this throws every frame.
		var hit = Physics2D.Raycast(cam.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
		
		
		if (hit.collider != null && Input.GetMouseButtonDown (0))
		{
			
			if(hit.transform.tag == "LevelBtn") {

				// Level buttons are named by their level number; int.Parse throws on any other
				// name.
				PlayerPrefs.SetInt("Level", int.Parse(hit.transform.name));

				SceneManager.LoadScene("Upgrade");
			}
		}
	}

	private void UnlockAch () {
		
		if(FindObjectOfType<JGameServices>()){
			FindObjectOfType<JGameServices>().UnLockAch ();
		}
	}
	
	private void SubmitScore () {
		
		if(FindObjectOfType<JGameServices>()){
			FindObjectOfType<JGameServices>().submitScore();
		}
	}
	
	private void GuiTextureSizer(GUITexture guitextureName, float textureWidth,float textureHeight)
	{
		// The inset starts at the texture's origin. On a 1920x1080 screen, for example, the 201x82
		// back button becomes about 301.5 by 110.7 pixels.
		guitextureName.pixelInset = new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
		
	}
}
