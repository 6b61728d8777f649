/*
 * Downloads an XML list of up to six other games at start, builds a store link and an image
 * request for each, and lays their GUITexture slots out as a more-games panel sized from a
 * 1280x800 design. Update replaces the slot whose appId equals packId with the sixth entry and
 * polls clicks for the panel and for an exit page (quit, stay, rate, open the first listed game).
 * The layout depends on the noOfMg count and runs two seconds after the list arrives. When the
 * download fails, the exit page hides its game promo. The object persists across scene loads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;

public class MoreGameAction : MonoBehaviour {
	
	private string mgName1,mgName2,mgName3,mgName4,mgName5,mgName6;
	private string appId1,appId2,appId3,appId4,appId5,appId6;
	private string noOfMg;
	private XmlNode node1,node2,node3,node4,node5,node6,node7;
    public string packId;
	private string comId1,comId2,comId3,comId4,comId5,comId6;
	public string currentComId;
	private bool isInterNetOn;
	/// <summary>
	/// Slot that Update overwrites with slot 5's image and link; CheckSameId sets it.
	/// </summary>
	private int sameIdNo = 5;
	private GameObject appTexture1,appTexture2,appTexture3,appTexture4,appTexture5,appTexture6;
	private int arrayI;
	public GameObject MoreGameP,CommonOBj;
	public GUITexture bgMoreGame,titleMoreGame,closeMoregame,moregameJoystic,wifiNoTconnectGui;
	/// <summary>
	/// Slot i opens gameUrl[i+1]; only slots 0 to 5 receive downloaded images.
	/// </summary>
	public GUITexture[] Moregame=new GUITexture[8];
	private int currentMoreGame;
	/// <summary>
	/// Static flag, set true when the panel or exit page opens and cleared 0.8 seconds after either
	/// closes.
	/// </summary>
	public static bool ismoreGameShowing;
	public GUITexture yesGui,noGui,areYouSure,strip;
	public char[] splitChar;
	public GUITexture exitMoreGame,rateBtn,rateText,playNowText,bgExit;
	public GameObject ExitPage;

	private string[] mgName=new string[6];
	private string[] appId=new string[6];
	private XmlNode[] node=new XmlNode[6];
	/// <summary>
	/// Indexed 1 to 6 so that slot i maps to gameUrl[i+1]; index 0 is never assigned.
	/// </summary>
	private string[] gameUrl=new string[7];
	
	private string comMarketLink="market://details?id=";
	public string comImageLink="https://sites.google.com/a/gamestudio.example/game-studio/allurl-mg/";
	public string url="http://gamestudio.example/mobilegames/datagames/samuraicreed.xml";

	/// <summary>
	/// Reference resolution that GuiTextureSizer scales design pixel sizes against.
	/// </summary>
	private float buildTexPageWidth=1280;
	private float buildTexPageHeight=800;




	void Awake()
	{
		SetExitPage();

		bgMoreGame.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		
		GuiTextureSizer(closeMoregame,72,72);
		GuiTextureSizer(titleMoreGame,309,35);
		GuiTextureSizer(moregameJoystic,98,61);	
	}
	
		IEnumerator Start () {

		// Keeps the parsed list, links and layout when a new scene loads.
		DontDestroyOnLoad(gameObject);

		
		WWW www= new WWW(url);
		
		yield return www;
		
		if(www.error==null)
		{
			XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
			// Keeps the loader from fetching any external DTD or entity named in the downloaded
			// text.
			xmlDoc.XmlResolver = null;
			
			xmlDoc.LoadXml (www.text);
			
			
			// Each mgN element must carry appName, appId and comId; a missing element or attribute
			// throws, ending this coroutine with isInterNetOn still false and no slots loaded.
			node1 = xmlDoc.SelectNodes("GameName/mg1")[0];
			mgName1 = node1.Attributes.GetNamedItem("appName").Value;
			appId1  = node1.Attributes.GetNamedItem("appId").Value;
			comId1=node1.Attributes.GetNamedItem("comId").Value;
			
			node2 = xmlDoc.SelectNodes("GameName/mg2")[0];
			mgName2 = node2.Attributes.GetNamedItem("appName").Value;
			appId2  = node2.Attributes.GetNamedItem("appId").Value;
			comId2=node2.Attributes.GetNamedItem("comId").Value;
			
			node3 = xmlDoc.SelectNodes("GameName/mg3")[0];
			mgName3 = node3.Attributes.GetNamedItem("appName").Value;
			appId3  = node3.Attributes.GetNamedItem("appId").Value;
			comId3=node3.Attributes.GetNamedItem("comId").Value;
			
			node4 = xmlDoc.SelectNodes("GameName/mg4")[0];
			mgName4 = node4.Attributes.GetNamedItem("appName").Value;
			appId4  = node4.Attributes.GetNamedItem("appId").Value;
			comId4=node4.Attributes.GetNamedItem("comId").Value;
			
			node5 = xmlDoc.SelectNodes("GameName/mg5")[0];
			mgName5 = node5.Attributes.GetNamedItem("appName").Value;
			appId5  = node5.Attributes.GetNamedItem("appId").Value;
			comId5=node5.Attributes.GetNamedItem("comId").Value;
			
			node6 = xmlDoc.SelectNodes("GameName/mg6")[0];
			mgName6 = node6.Attributes.GetNamedItem("appName").Value;
			appId6  = node6.Attributes.GetNamedItem("appId").Value;
			comId6=node6.Attributes.GetNamedItem("comId").Value;
			
			node7 = xmlDoc.SelectNodes("GameName/samuraicreed")[0];
			noOfMg = node7.Attributes.GetNamedItem("noOfMg").Value;
			// Selects the layout case 1 to 5. Any other value leaves slot sizes and positions
			// untouched, and a non-numeric value throws here.
			currentMoreGame=int.Parse(noOfMg);



			
			Debug.Log(currentMoreGame);
			
			gameUrl[1]=comMarketLink+comId1+appId1;
			gameUrl[2]=comMarketLink+comId2+appId2;
			gameUrl[3]=comMarketLink+comId3+appId3;
			gameUrl[4]=comMarketLink+comId4+appId4;
			gameUrl[5]=comMarketLink+comId5+appId5;
			gameUrl[6]=comMarketLink+comId6+appId6;

			// Each image is comImageLink + appId + ".jpg", fetched by its own coroutine.
			// CheckSameId runs in slot order, so the last matching slot wins.
			StartCoroutine(LoadTexture(Moregame[0].gameObject,comImageLink+appId1+".jpg"));			
			CheckSameId(appId1,0);
			StartCoroutine(LoadTexture(Moregame[1].gameObject,comImageLink+appId2+".jpg"));
			CheckSameId(appId2,1);
			StartCoroutine(LoadTexture(Moregame[2].gameObject,comImageLink+appId3+".jpg"));
			CheckSameId(appId3,2);
			StartCoroutine(LoadTexture(Moregame[3].gameObject,comImageLink+appId4+".jpg"));
			CheckSameId(appId4,3);
			StartCoroutine(LoadTexture(Moregame[4].gameObject,comImageLink+appId5+".jpg"));
			CheckSameId(appId5,4);
			StartCoroutine(LoadTexture(Moregame[5].gameObject,comImageLink+appId6+".jpg"));
			CheckSameId(appId6,5);

			
			// Layout is applied two seconds later, by Invoke and again by the coroutine, whether
			// or not the images have arrived yet.
			StartCoroutine(AssignTextureToMoreGame());
			Invoke("SetMoreGameTexture",2);
			Invoke("SetMoreGameTexPos",2);


			isInterNetOn=true;
		}
		else
		{
			isInterNetOn=false;
			wifiNoTconnectGui.enabled=true;
		}
	}

	void CheckSameId (string id,int val)
	{
		// When no listed appId equals packId, sameIdNo keeps its default of 5, the sixth slot itself, so
		// nothing is swapped.
		if(id==packId)
		{
			sameIdNo=val;
		}
	}

	/// <summary>
	/// On a download error the slot keeps whatever texture it already had.
	/// </summary>
	IEnumerator LoadTexture(GameObject texturename,string imglink)
	{
		WWW www2= new WWW(imglink);
		yield return www2;
		
		if(www2.error==null)
		{			
			DontDestroyOnLoad(texturename);
			texturename.GetComponent<GUITexture>().texture=www2.texture;
				
		}

	}

	IEnumerator AssignTextureToMoreGame()
	{
		yield return new WaitForSeconds(2);
		SetMoreGameTexPos();
		SetMoreGameTexPos();
	}
	
	/// <summary>
	/// Example: if packId equals appId3, sameIdNo is 2, so slot 2 shows slot 5's image and
	/// gameUrl[3] takes gameUrl[6]. The copy repeats whenever slot 5's texture changes later.
	/// </summary>
	void Update()
	{
		if(Moregame[sameIdNo].texture!=Moregame[5].texture)
		{
			Moregame[sameIdNo].texture=Moregame[5].texture;
			gameUrl[sameIdNo+1]=gameUrl[6];
			Debug.Log(string.Empty);
		}
		
		ButtonClick();
		
	}

	

	/// <summary>
	/// Public entry that swaps the panel for the exit page, using the first listed game as its
	/// promo image.
	/// </summary>
	public void ShowExitByOther(){
		MoreGameP.SetActive(false);
		exitMoreGame.texture=Moregame[0].texture;
		ShowExitPage();
		HideUninonBanner();
	}
	
	/// <summary>
	/// Each handler needs three things: the pointer inside the button's screen rect, the left
	/// button pressed this frame, and the owning page active. Buttons on a hidden page ignore
	/// clicks.
	/// </summary>
	void ButtonClick()
	{
		for(int i=0;i<Moregame.Length;i++)
		{
			if(Moregame[i].GetScreenRect().Contains(Input.mousePosition))
			{
				if(Input.GetMouseButtonDown(0))
				{
					if(MoreGameP.activeInHierarchy)
					{		
						Application.OpenURL(gameUrl[i+1]);
					}
				}
			}
		}
		
		if(closeMoregame.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(MoreGameP.activeInHierarchy)
				{
					MoreGameP.gameObject.SetActive(false);
					// The shared flag stays true for 0.8 seconds after the panel hides.
					Invoke("MoreGameFalse",0.8f);
				}
			}
		}
		
		//Cliking Exit Page
		if(yesGui.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(ExitPage.activeInHierarchy)
				{
					Application.Quit();
				}
			}
		}
		
		if(noGui.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(ExitPage.activeInHierarchy)
				{
					ExitPage.gameObject.SetActive(false);
					Invoke("MoreGameFalse",0.8f);

				}
			}
		}
		
		if(rateBtn.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(ExitPage.activeInHierarchy)
				{			
					// Rate link for this game, built from currentComId + packId.
					Application.OpenURL(comMarketLink+currentComId+packId);
									}
			}
		}
		
		if(playNowText.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(ExitPage.activeInHierarchy)
				{
					// The play-now text and the exit promo image both open the first listed game.
					Application.OpenURL(gameUrl[1]);
				}
			}
		}
		if(exitMoreGame.GetScreenRect().Contains(Input.mousePosition))
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(ExitPage.activeInHierarchy)
				{
					Application.OpenURL(gameUrl[1]);
				}
			}
		}
	}
	// hide show the inter Ad coded here
	void ShowUninonBanner(){		
		// Acts only when a JAdController exists in the scene.
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().ShowBanner();
		}
	}
	
	
	void HideUninonBanner(){		
		if(FindObjectOfType<JAdController>()){
			FindObjectOfType<JAdController>().HideBanner();
		}
	}

	void MoreGameFalse(){
		ismoreGameShowing=false;
	}
		
	void GuiTextureSizer(GUITexture guitextureName,float textureWidth,float textureHeight)
	{
		// Example: a 72x72 design size on a 1920x1080 screen becomes 1920*72/1280 = 108 by
		// 1080*72/800 = 97.2 pixels.
		guitextureName.pixelInset=new Rect(0,0,Screen.width*(textureWidth/buildTexPageWidth),Screen.height*(textureHeight/buildTexPageHeight));
	}
	
	
	//Open More Game Page
	public void OpenMoreGame()
	{
		// The banner is hidden even when the panel is already open.
		HideUninonBanner();
		if(!MoreGameP.activeInHierarchy)
		{
            ismoreGameShowing =true;
			MoreGameP.SetActive(true);
		}
	}
	
	void SetCommonStuffPos()
	{
		// The stored string "true" puts CommonOBj at the origin; any other value, including none,
		// lifts it 50 units.
		if(PlayerPrefs.GetString("Exit")=="true")
		{
			CommonOBj.transform.position =new Vector3(0,0,0);
		}else
		{
			CommonOBj.transform.position =new Vector3(0,50,0);
		}
	}
	
	
	void SetMoreGameTexture()
	{
		// The list has loaded, so the no-connection notice is hidden.
		wifiNoTconnectGui.enabled=false;
		GuiTextureSizer(wifiNoTconnectGui,426,363);
		// Sizes the first currentMoreGame slots and hides the unused ones among slots 1 to 4. For
		// example, case 3 makes slot 0 400x400 and slots 1 and 2 300x300, then hides 3 and 4.
		switch(currentMoreGame)
		{
		case 1:
			GuiTextureSizer(Moregame[0],512,512);
			for(int i=1;i<5;i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 2:
			GuiTextureSizer(Moregame[0],400,400);
			GuiTextureSizer(Moregame[1],400,400);
			for(int i=2;i<5;i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 3:
			GuiTextureSizer(Moregame[0],400,400);
			GuiTextureSizer(Moregame[1],300,300);
			GuiTextureSizer(Moregame[2],300,300);
			for(int i=3;i<5;i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 4:
			GuiTextureSizer(Moregame[0],300,300);
			GuiTextureSizer(Moregame[1],300,300);
			GuiTextureSizer(Moregame[2],300,300);
			GuiTextureSizer(Moregame[3],300,300);

			for(int i=4;i<5;i++)
			{
				Moregame[i].gameObject.SetActive(false);
			}
			break;
		case 5:
			GuiTextureSizer(Moregame[0],400,400);
			for(int i=1;i<5;i++)
			{
				GuiTextureSizer(Moregame[i],200,200);
			}
			break;
			
		}
		
	}
	
	void SetMoreGameTexPos()
	{
		// x and y are fractions of the screen; z 32 sets draw order among the GUITextures.
		switch(currentMoreGame)
		{
		case 1:
			Moregame[0].transform.position=new Vector3(0.29f,0.15f,32);
			break;
		case 2:
			
			Moregame[0].transform.position=new Vector3(0.11f,0.25f,32);
			Moregame[1].transform.position=new Vector3(0.56f,0.25f,32);
			break;
		case 3:
			
			Moregame[0].transform.position=new Vector3(0.34f,0.3f,32);
			Moregame[1].transform.position=new Vector3(0.06f,0.2f,32);
			Moregame[2].transform.position=new Vector3(0.7f,0.2f,32);
			break;
		case 4:
			Moregame[0].transform.position=new Vector3(0.18f,0.47f,32);
			Moregame[1].transform.position=new Vector3(0.55f,0.07f,32);
			Moregame[2].transform.position=new Vector3(0.18f,0.07f,32);
			Moregame[3].transform.position=new Vector3(0.55f,0.47f,32);
			break;
		case 5:
			Moregame[0].transform.position=new Vector3(0.34f,0.24f,32);
			Moregame[1].transform.position=new Vector3(0.14f,0.55f,32);
			Moregame[2].transform.position=new Vector3(0.14f,0.2f,32);
			Moregame[3].transform.position=new Vector3(0.69f,0.55f,32);
			Moregame[4].transform.position=new Vector3(0.69f,0.2f,32);
			break;
			
		}
		
	}
	
	/* Setting up the exit page */
	void SetExitPage()
	{
		GuiTextureSizer(yesGui,169,80);
		GuiTextureSizer(noGui,161,84);
		GuiTextureSizer(areYouSure,874,148);
		GuiTextureSizer(strip,1280,104);
		GuiTextureSizer(exitMoreGame,400,400);
		GuiTextureSizer(rateBtn,84,83);
		GuiTextureSizer(rateText,532,31);
		GuiTextureSizer(playNowText,284,54);
		GuiTextureSizer(wifiNoTconnectGui,426,363);
		bgExit.pixelInset=new Rect(0,0,Screen.width,Screen.height);
	}
	
	void ShowExitPage()
	{
        ismoreGameShowing = true;
		ExitPage.SetActive(true);
		// Without the list, the promo image and play-now text would have no game to open, so both
		// are hidden.
		if(!isInterNetOn)
		{
			exitMoreGame.gameObject.SetActive(false);
			playNowText.gameObject.SetActive(false);
		}else{
			exitMoreGame.gameObject.SetActive(true);
			playNowText.gameObject.SetActive(true);
		}
	}

}
