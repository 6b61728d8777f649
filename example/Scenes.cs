// The host's part: builds each scene that the game's code names, with only the objects, components,
// prefabs and placeholder art (blank textures and named sprites) whose fields the scripts read.
using System;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is a builder method registered under its name; the game's scripts find their objects
/// through the fields set here, so a field left unset fails only when a script reads it.
/// </summary>
public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Splash", Splash);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("LevelSelection", LevelSelectionScene);
		Engine.RegisterScene("Upgrade", Upgrade);
		// The four names Level1 to Level4 all build the same non-training level; the loop variable
		// only makes the name.
		for (int i = 1; i <= 4; i++) Engine.RegisterScene("Level" + i, () => Level(false));
		Engine.RegisterScene("TrainingMode", () => Level(true));
		Engine.RegisterScene("LevelComplete", LevelCompleteScene);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are offsets from the parent rather
	/// than world positions.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A named 4×4 blank stands in for the art, so Show can print which texture a GUITexture holds.
	/// </summary>
	static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }
	static Sprite Sprite(string name) { return new Sprite { name = name }; }

	/// <summary>A GUITexture at a screen fraction, sized in pixels (scripts that size it override that).</summary>
	static GUITexture GuiTex(string name, GameObject parent, float x, float y, float width = 100, float height = 60)
	{
		// The object's x and y are the position, and pixelInset starts at (0, 0) with the given
		// pixel size; scripts such as SelfTextureSizer may resize it later.
		GUITexture t = Obj(name, parent, x, y).AddComponent<GUITexture>();
		t.texture = Tex(name);
		t.pixelInset = new Rect(0, 0, width, height);
		return t;
	}

	static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<Renderer>();
		return go.AddComponent<TextMesh>();
	}

	static GUIText GuiText(string name, GameObject parent = null) { return Obj(name, parent).AddComponent<GUIText>(); }

	static JUIAnimation Animated(string name, GameObject parent) { return Obj(name, parent).AddComponent<JUIAnimation>(); }

	static void Splash()
	{
		GameObject splash = Obj("Splash");
		splash.AddComponent<SplashLoader>().bg = GuiTex("SplashBg", splash, 0, 0);
	}

	static void Menu()
	{
		Obj("PrefSetUp").AddComponent<PrefSetUpManager>();

		GUITexture soundBtn = GuiTex("SoundOnOff", null, 0.02f, 0.85f, 80, 80);
		SoundOnOff sound = soundBtn.gameObject.AddComponent<SoundOnOff>();
		sound.onTexture = Tex("soundOn");
		sound.OffTexture = Tex("soundOff");

		MoreGames();

		GUITexture fb = GuiTex("SignInFacebook", null, 0.02f, 0.6f);
		SignInFacebook signFb = fb.gameObject.AddComponent<SignInFacebook>();
		signFb.signIn = Tex("fbSignIn");
		signFb.signOut = Tex("fbSignOut");
		// GuiTex gave the button a placeholder named after the object; it is replaced here so the
		// button starts on its sign-in texture.
		fb.texture = signFb.signIn;
		GUITexture google = GuiTex("SignInGoogle", null, 0.02f, 0.45f);
		SignInGoogle signGoogle = google.gameObject.AddComponent<SignInGoogle>();
		signGoogle.signIn = Tex("googleSignIn");
		signGoogle.signOut = Tex("googleSignOut");
		google.texture = signGoogle.signIn;
		// The menu gets only the four base service wrappers; the in-app and AdColony wrappers are
		// added only in the LevelComplete scene, which passes true.
		Services(false);

		GameObject lives = Obj("LivesTimer");
		lives.AddComponent<GUIText>();
		TimerForAllTimers timer = lives.AddComponent<TimerForAllTimers>();
		// The timer's format string and its single key, refreshed every second.
		timer.text = "{0}";
		timer.keys = new[] { "NextLiveTimer" };
		timer.updateDelay = 1;

		GameObject rank = Obj("RankManager");
		RankManager rm = rank.AddComponent<RankManager>();
		rm.rankers = Text("Rankers", rank);
		// rankerObj is the object that carries the rankers text, not a separate object.
		rm.rankerObj = rm.rankers.gameObject;
		rm.levelsRa = Text("RankScores", rank);
		rm.yourRank = Text("YourRank", rank);

		WhatsUpShare share = Obj("WhatsUpShare").AddComponent<WhatsUpShare>();
		share.getTexture = GuiText("ShareText");
		share.screenTexture = new Texture2D(64, 40) { name = "screen" };

		GuiText("SelfTextSizer").gameObject.AddComponent<SelfTextSizer>();
		GuiText("SelfGuitTextSizer").gameObject.AddComponent<SelfGuitTextSizer>();
		GUITexture sized = GuiTex("SelfTextureSizer", null, 0.4f, 0.02f);
		sized.gameObject.AddComponent<SelfTextureSizer>().theSize = new Vector2(128, 64);
		Text("SortingHandler", null).gameObject.AddComponent<SortingHandler>().sortingOrder = 5;
		GameObject scroller = Obj("ScrollerviewAdjuster");
		GameObject scrollView = Obj("ScrollView", scroller);
		// The scroll view starts inactive, so it and its children are not listed by the host's
		// "show" until a script enables it.
		scrollView.SetActive(false);
		scroller.AddComponent<ScrollerviewAdjuster>().scrollview = scrollView;
		GameObject ads = Obj("UnityAdHandler");
		// The ad button is a Button on the handler's own object, so pressing the handler's object
		// is how it is reached.
		ads.AddComponent<UnityAdHandler>().ShowAdBtn = ads.AddComponent<Button>();
	}

	/// <summary>The more-games page and the exit page; the game list's two addresses are settings.</summary>
	static void MoreGames()
	{
		GameObject root = Obj("MoreGame");
		MoreGameAction mg = root.AddComponent<MoreGameAction>();
		// Each environment setting overrides the component's own address only when set; otherwise
		// the value the component already holds stays.
		mg.url = Environment.GetEnvironmentVariable("MOREGAMES_LIST_URL") ?? mg.url;
		mg.comImageLink = Environment.GetEnvironmentVariable("MOREGAMES_IMAGE_URL") ?? mg.comImageLink;
		mg.packId = "swordgame";
		mg.currentComId = "com.example.";

		GameObject page = Obj("MoreGamePage", root);
		mg.MoreGameP = page;
		mg.bgMoreGame = GuiTex("MoreGameBg", page, 0, 0);
		mg.titleMoreGame = GuiTex("MoreGameTitle", page, 0.38f, 0.9f);
		mg.closeMoregame = GuiTex("MoreGameClose", page, 0.9f, 0.88f);
		mg.moregameJoystic = GuiTex("MoreGameJoystick", page, 0.02f, 0.88f);
		mg.wifiNoTconnectGui = GuiTex("NoConnection", page, 0.33f, 0.27f);
		mg.wifiNoTconnectGui.enabled = false;
		// Eight game slots start with zero size and no texture, so until something fills them they
		// show nothing and cannot be clicked.
		for (int i = 0; i < 8; i++)
		{
			mg.Moregame[i] = GuiTex("MoreGame" + (i + 1), page, 0, 0, 0, 0);
			mg.Moregame[i].texture = null;
		}
		// The page is deactivated only after its children exist; the children stay active
		// themselves but are out of the hierarchy until the page is shown.
		page.SetActive(false);
		mg.CommonOBj = Obj("CommonObj", root);

		GameObject exit = Obj("ExitPage", root);
		mg.ExitPage = exit;
		mg.bgExit = GuiTex("ExitBg", exit, 0, 0);
		mg.areYouSure = GuiTex("AreYouSure", exit, 0.15f, 0.8f);
		mg.strip = GuiTex("ExitStrip", exit, 0, 0.25f);
		mg.exitMoreGame = GuiTex("ExitPromo", exit, 0.35f, 0.4f);
		mg.yesGui = GuiTex("ExitYes", exit, 0.25f, 0.28f);
		mg.noGui = GuiTex("ExitNo", exit, 0.62f, 0.28f);
		mg.rateBtn = GuiTex("ExitRate", exit, 0.05f, 0.05f);
		mg.rateText = GuiTex("ExitRateText", exit, 0.13f, 0.2f);
		mg.playNowText = GuiTex("ExitPlayNow", exit, 0.4f, 0.05f);
		exit.SetActive(false);
	}

	/// <summary>The services' wrappers; the ad controller goes by the name "AdController".</summary>
	static void Services(bool store)
	{
		Obj("Facebook").AddComponent<JFacebook>();
		Obj("GameServices").AddComponent<JGameServices>();
		Obj("Analytics").AddComponent<JGoogleAnalytics>();
		Obj("AdController").AddComponent<JAdController>();
		// Only the LevelComplete scene calls with true; the menu stops after the four base
		// wrappers.
		if (!store) return;
		Obj("InApp").AddComponent<JInApp>();
		Obj("AdColony").AddComponent<JAdColony>();
	}

	static Camera Camera()
	{
		// The camera sits 10 units back with orthographic size 5, so the view is 10 units tall; on
		// an 800-pixel screen that is 0.0125 units a pixel, which the host's "show" uses to turn a
		// collider's position into click coordinates.
		Camera cam = Obj("Camera", null, 0, 0, -10).AddComponent<Camera>();
		cam.orthographicSize = 5;
		return cam;
	}

	/// <summary>Level icons "1" to "23" in a grid of rows from top down by step, and the marker over levels 0 to 22.</summary>
	static void LevelMap(float top, float step)
	{
		// Index 0 is filled after the loop, so the array has 24 slots for icons 1 to 23.
		GameObject[] icons = new GameObject[24];
		for (int i = 1; i <= 23; i++)
		{
			// Six icons a row, 3 units apart from x = -7.5; rows go down by step. Icon 8: (7 % 6)
			// * 3 = 3, so x = -4.5, and 7 / 6 = 1 row, so y = top - step (1.0 in the level map at
			// 3.5 and 2.5). The name is the level number, which LevelSelection parses into the
			// "Level" setting when the icon is hit.
			GameObject icon = Obj(i.ToString(), null, -7.5f + (i - 1) % 6 * 3, top - (i - 1) / 6 * step);
			// LevelSelection treats a raycast hit as a level button only with this tag, and the
			// BoxCollider2D added below is what the raycast hits.
			icon.tag = "LevelBtn";
			icon.AddComponent<SpriteRenderer>();
			icon.AddComponent<BoxCollider2D>();
			LevelEvent ev = icon.AddComponent<LevelEvent>();
			ev.playedIcon = Sprite("levelPlayed");
			ev.unPlayedIcon = Sprite("levelUnplayed");
			icons[i] = icon;
		}
		// Slot 0 reuses level 1's icon; Take(23) then passes slots 0 to 22, so icon 23 is not
		// among the marker's levels.
		icons[0] = icons[1];
		GameObject marker = Obj("LevelMarker");
		marker.AddComponent<SpriteRenderer>().sprite = Sprite("marker");
		marker.AddComponent<LevelController>().levels = icons.Take(23).ToArray();
	}

	static void LevelSelectionScene()
	{
		Camera cam = Camera();
		LevelMap(3.5f, 2.5f);
		GameObject panelObj = Obj("TrainingPanel");
		TrainingPanel panel = panelObj.AddComponent<TrainingPanel>();
		panel.btnRenderer = Obj("TrainBtn", panelObj).AddComponent<SpriteRenderer>();
		panel.btnActive = Sprite("trainActive");
		panel.btnDeActive = Sprite("trainInactive");
		panel.strengthBar = Obj("TrainStrengthBar", panelObj);
		// The timer lives on the panel's own object and writes both its text and the stroke copy
		// under it.
		SubTimer timer = panelObj.AddComponent<SubTimer>();
		timer.timeText = Text("TrainTimer", panelObj);
		timer.strockTimeTxt = Text("TrainTimerStroke", panelObj);
		timer.prefString = "TrainingNextTime";
		timer.dicKeyType = "Training";
		timer.keys = new[] { "Training" };
		timer.text = "{0}";
		timer.updateDelay = 1;
		timer.shouldContinuToNextTime = true;
		Animated("TrainPanelBody", panelObj);

		GameObject selection = Obj("LevelSelection");
		LevelSelection ls = selection.AddComponent<LevelSelection>();
		ls.cam = cam;
		ls.trainingPanel = panel;
		ls.trainBtn = GuiTex("TrainButton", selection, 0.85f, 0.03f, 150, 60);
		ls.trainMessage = Obj("TrainBadge", selection);
		ls.trainMessage.AddComponent<SpriteRenderer>().sprite = Sprite("trainBadge");
		// An object named "0" carries the SubLevel component.
		Obj("0").AddComponent<SubLevel>();
	}

	static GameObject AmazingPanelPrefab()
	{
		GameObject go = Obj("AmazingPanel");
		AmazingPanel panel = go.AddComponent<AmazingPanel>();
		panel.messageTxt = Text("AmazingMessage", go);
		panel.stockMsg = Text("AmazingStroke", go);
		Animated("AmazingBody", go);
		// The panel is built as an ordinary object and handed to Engine.MakePrefab; the returned
		// object is what the field holds.
		return Engine.MakePrefab(go);
	}

	static GameObject ToastPrefab(string name)
	{
		GameObject go = Obj(name);
		ToostPanel toast = go.AddComponent<ToostPanel>();
		toast.messageTxt = Text(name + "Message", go);
		toast.stockMsg = Text(name + "Stroke", go);
		Animated(name + "Body", go);
		return Engine.MakePrefab(go);
	}

	/// <summary>
	/// LevelComplete is passed here as a CurrencyManager, so it shares the same coin and gem texts,
	/// which UpdateCoinsAndGems fills from the saved "Coins" and "Gems" values.
	/// </summary>
	static void Currency(GameObject go, CurrencyManager currency)
	{
		currency.coinsTxt = GuiText("Coins", go);
		currency.gemsTxt = GuiText("Gems", go);
	}

	static void Upgrade()
	{
		Obj("Facebook").AddComponent<JFacebook>();
		GameObject currency = Obj("Currency");
		Currency(currency, currency.AddComponent<CurrencyManager>());

		GameObject up = Obj("Upgrader");
		StrengthTimeUpgrader upgrader = up.AddComponent<StrengthTimeUpgrader>();
		upgrader.priceText = Obj("Price", up).AddComponent<UnityEngine.UI.Text>();
		upgrader.PricestrockTxt = Obj("PriceStroke", up).AddComponent<UnityEngine.UI.Text>();
		upgrader.barElement = Obj("StrengthBar", up).AddComponent<Image>();
		upgrader.buttonGreenBar = Obj("GreenBar", up).AddComponent<Image>();
		upgrader.amazingPanelPref = AmazingPanelPrefab();

		// Three sword objects numbered 1 to 3.
		for (int i = 1; i <= 3; i++) Obj("Sword" + i).AddComponent<SwordUpgradeController>().swrodNo = i;

		GameObject loading = Obj("Loading");
		loading.AddComponent<Image>();
		loading.AddComponent<StartLoading>().percentText = Obj("Percent", loading).AddComponent<UnityEngine.UI.Text>();

		GameObject players = Obj("PlayerSetter");
		PlayerControllerSetter setter = players.AddComponent<PlayerControllerSetter>();
		setter.p1 = Obj("Player1", players).AddComponent<Animator>();
		setter.p2 = Obj("Player2", players).AddComponent<Animator>();
		setter.p3 = Obj("Player3", players).AddComponent<Animator>();
	}

	/// <summary>An enemy (named Enemy{id}) with its bone (Bone{id}), inactive until something enables it.</summary>
	static GameObject Enemy(string id, GameObject parent, float x)
	{
		// The enemy gets its x offset from the parent; every component is added before it is
		// deactivated at the end, so enabling it later brings it up complete.
		GameObject enemy = Obj("Enemy" + id, parent, x);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<AIMotor>();
		enemy.AddComponent<AIDamage>();
		enemy.AddComponent<AIBlinkAnimation>().aiskin = new[] { Obj("Body" + id, enemy).AddComponent<SkinnedMeshRenderer>() };
		GameObject bone = Obj("Bone" + id, enemy, 0, 1);
		bone.AddComponent<Collider>();
		// The bone is a child one unit up and points back to its enemy through Parentobj.
		bone.AddComponent<AIBones>().Parentobj = enemy;
		enemy.SetActive(false);
		return enemy;
	}

	static GameObject TreasureBox(string name, GameObject parent, float x)
	{
		GameObject box = Obj(name, parent, x);
		box.AddComponent<AudioSource>();
		box.AddComponent<Collider>();
		GameObject effect = Obj(name + "Effect", box);
		// The effect child starts inactive and is handed to the TreasureBox component.
		effect.SetActive(false);
		box.AddComponent<TreasureBox>().effect = effect;
		return box;
	}

	static void Level(bool training)
	{
		GameObject player = Obj("Player");
		// The player is tagged "Player", and the sword keeps a reference to the player's own
		// collider.
		player.tag = "Player";
		player.AddComponent<PlayerME>();
		ThirdPersonController controller = player.AddComponent<ThirdPersonController>();
		Collider playerCollider = player.AddComponent<Collider>();
		GameObject sword = Obj("Sword", player, 0.5f, 1);
		sword.AddComponent<Collider>();
		sword.AddComponent<PlayerSword>().playerCollider = playerCollider;

		// The treasure prototype is built at the origin with no parent, then made a prefab for the
		// spawner.
		GameObject treasure = Engine.MakePrefab(TreasureBox("Treasure", null, 0));
		GameObject coin = Obj("AnimatedCoin");
		coin.AddComponent<AudioSource>().enabled = false;
		coin.AddComponent<Animator>();
		Obj("ObjectSpawner").AddComponent<ObjectSpawner>().objectToSpawn = new[] { treasure, Engine.MakePrefab(coin) };

		EffectSpawner effects = Obj("EffectSpawner").AddComponent<EffectSpawner>();
		// Only one hit effect is supplied, so EffectSpawner.SpawnEffect works here only with index
		// 0.
		effects.effects = new[] { Engine.MakePrefab(Obj("HitEffect")) };
		effects.bloodSplat = Engine.MakePrefab(Obj("BloodSplat"));

		GameObject hudObj = Obj("HUD");
		HUDController hud = hudObj.AddComponent<HUDController>();
		hud.coinAnim = Obj("CoinAnim", hudObj);
		hud.coinAnim.AddComponent<Animator>();
		hud.noOfTresureTxt = Text("TreasureCount", hudObj);

		GameObject aimObj = Obj("AimPanel");
		AimPanel aim = aimObj.AddComponent<AimPanel>();
		aim.noOfEnemyText = Text("AimText", aimObj);
		aim.strockNoOfE = Text("AimStroke", aimObj);
		Animated("AimBody", aimObj);

		GameObject soundObj = Obj("SoundHandler");
		SoundHandler sounds = soundObj.AddComponent<SoundHandler>();
		sounds.playerDie = Obj("DieSound", soundObj).AddComponent<AudioSource>();
		sounds.enemyHurt = Obj("HurtSound", soundObj).AddComponent<AudioSource>();

		GameObject ragdoll = Obj("Ragdoll");
		ragdoll.AddComponent<Rigidbody>();
		Obj("Body1", ragdoll).AddComponent<Rigidbody>();
		Obj("Bone1", ragdoll);
		Obj("RagdollLoader").AddComponent<RagdollLoader>().ragdollToLoad = Engine.MakePrefab(ragdoll);

		GameObject pause = Obj("PausePanel");
		pause.AddComponent<ButtonEventCaller>();
		SoundManager soundManager = pause.AddComponent<SoundManager>();
		soundManager.soundRen = Obj("SoundIcon", pause).AddComponent<SpriteRenderer>();
		soundManager.musicREn = Obj("MusicIcon", pause).AddComponent<SpriteRenderer>();
		soundManager.soundOn = Sprite("soundOn");
		soundManager.soundOff = Sprite("soundOff");
		soundManager.musicOn = Sprite("musicOn");
		soundManager.musicOff = Sprite("musicOff");

		Obj("Facebook").AddComponent<JFacebook>();
		Obj("AdController").AddComponent<JAdController>();
		Obj("UnityAds").AddComponent<JUnityAds>();
		Obj("Analytics").AddComponent<JGoogleAnalytics>();

		GameObject gmObj = Obj("GameManager");
		GameManager gm = gmObj.AddComponent<GameManager>();
		// GameManager.Start copies this into StaticManager.enemyToKill only when there is no
		// TrainingSection; CheckForLevelComplete then instantiates the level counter when kills
		// equal 2, and the aim panel shows "2". The normal level has three enemies.
		gm.enemyToKill = 2;
		GameObject counter = Obj("LevelCounter");
		counter.AddComponent<Renderer>();
		counter.AddComponent<LevelCounter>().textM = counter.AddComponent<TextMesh>();
		gm.levelCounterPref = Engine.MakePrefab(counter);
		GameObject failed = Obj("LevelFailed");
		LevelFailed lf = failed.AddComponent<LevelFailed>();
		lf.levelFailedDTxt = Text("FailedKills", failed);
		lf.strokLfTxt = Text("FailedKillsStroke", failed);
		lf.treasureLostTxt = Text("FailedTreasure", failed);
		lf.strokTreTxt = Text("FailedTreasureStroke", failed);
		gm.levelFailedPref = Engine.MakePrefab(failed);
		GameObject music = Obj("BgMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<InGameMusicController>();
		gm.bgMusicPref = Engine.MakePrefab(music);
		// The controller's Die raises onDead, which plays the die sound if a SoundHandler exists
		// and instantiates the failed page with the kill count.
		controller.onDead = gm.LoadLevelFailedPage;

		if (!training)
		{
			GameObject trigger = Obj("EnemyTrigger");
			trigger.AddComponent<Collider>();
			// The three enemies at x 8, 10 and 12 are children of the trigger and start inactive;
			// TriggerEnabler holds them in objectToEnable.
			trigger.AddComponent<TriggerEnabler>().objectToEnable = new[] { Enemy("1", trigger, 8), Enemy("2", trigger, 10), Enemy("3", trigger, 12) };
			TreasureBox("TreasureBox", null, -4);
			// The normal level ends here, without the training panel or the groups below.
			return;
		}

		GameObject done = Obj("TrainingCompleted");
		done.AddComponent<TrainingCompletedPanel>().strengthBar = Obj("CompletedStrengthBar", done);
		// GameManager.LoadQuestCompleted instantiates this panel and adds one to "TrainingLevel"
		// when a training target is reached.
		gm.trainingCompletedPanelPref = Engine.MakePrefab(done);
		// With TrainingSection on the GameManager's object, GameManager.Start leaves
		// StaticManager.enemyToKill alone, so gm.enemyToKill above has no effect in training.
		TrainingSection section = gmObj.AddComponent<TrainingSection>();
		// Counts per group: three treasure groups and six kill groups.
		int[] boxes = { 5, 13, 9 }, kills = { 5, 10, 10, 14, 17, 14 };
		section.trasureBoxGroup = new GameObject[3];
		for (int g = 0; g < 3; g++)
		{
			GameObject group = section.trasureBoxGroup[g] = Obj("TreasureGroup" + (g + 1), gmObj);
			// Box i sits at x = -2i in its group, so the second group's 13 boxes reach x = -26.
			for (int i = 1; i <= boxes[g]; i++) TreasureBox("Box" + (g + 1) + "_" + i, group, -2 * i);
			group.SetActive(false);
		}
		section.killingSetGroup = new GameObject[6];
		for (int g = 0; g < 6; g++)
		{
			GameObject group = section.killingSetGroup[g] = Obj("KillGroup" + (g + 1), gmObj);
			// Enemy i sits at x = 6 + 2i; the fourth group's 14 enemies run from 8 to 34. Each
			// enemy is switched on, but its group is switched off below, so none is active until
			// the group is.
			for (int i = 1; i <= kills[g]; i++) Enemy((g + 1) + "_" + i, group, 6 + 2 * i).SetActive(true);
			group.SetActive(false);
		}
	}

	static GameObject StorePrefab(string name, string currency, string item)
	{
		GameObject go = Obj(name);
		Animated(name + "Body", go);
		StorePanel panel = go.AddComponent<StorePanel>();
		// A null currency gives a store with only a gems toast and no StoreCharge.
		if (currency == null)
		{
			panel.toastPanelPref = ToastPrefab("GemsToast");
			return Engine.MakePrefab(go);
		}
		StoreCharge store = Obj(name + "Items", go).AddComponent<StoreCharge>();
		store.currencyString = currency;
		store.itemString = item;
		// msgItem repeats the item string, and each charging store gets separate positive and
		// negative toast prefabs named after it.
		store.msgItem = item;
		store.toastPanelPref = ToastPrefab(name + "Toast");
		store.toastPanelPrefNeg = ToastPrefab(name + "ToastNeg");
		return Engine.MakePrefab(go);
	}

	static void LevelCompleteScene()
	{
		Camera cam = Camera();
		// Rows here fall at y 2.8, 0.9, -1.0 and -2.9.
		LevelMap(2.8f, 1.9f);
		GameObject root = Obj("LevelComplete");
		LevelComplete lc = root.AddComponent<LevelComplete>();
		lc.cam = cam;
		lc.bg = GuiTex("CompleteBg", root, 0, 0);
		lc.panelUp = GuiTex("PanelUp", root, 0, 0.9f);
		lc.backBtn = GuiTex("BackBtn", root, 0.02f, 0.88f);
		lc.plusBolt = GuiTex("PlusBolt", root, 0.3f, 0.9f);
		lc.plusCoin = GuiTex("PlusCoin", root, 0.5f, 0.9f);
		lc.plusDiamond = GuiTex("PlusDiamond", root, 0.7f, 0.9f);
		lc.powerSymbol = GuiTex("PowerSymbol", root, 0.28f, 0.9f);
		lc.coinSymbol = GuiTex("CoinSymbol", root, 0.48f, 0.9f);
		lc.diamondSymbol = GuiTex("DiamondSymbol", root, 0.68f, 0.9f);
		lc.leadGui = GuiTex("LeaderboardBtn", root, 0.85f, 0.03f);
		lc.achGui = GuiTex("AchievementsBtn", root, 0.75f, 0.03f);
		lc.theTimeDetail = Text("TimeDetail", root);
		lc.strokeTime = Text("TimeStroke", root);
		lc.unlockAchText = Text("AchText", root);
		lc.achStrock = Text("AchStroke", root);
		Currency(root, lc);

		lc.claimPanel = Obj("ClaimPanel");
		Animated("ClaimBody", lc.claimPanel);
		lc.amazingPanelPref = AmazingPanelPrefab();
		GameObject page = Obj("LevelCompletePage");
		page.AddComponent<ButtonEventCaller>();
		Animated("PageBody", page);
		lc.levelCompletePagePref = Engine.MakePrefab(page);
		// The power store takes currency "Coins" and item "Power", and the coins store currency
		// "Gems" and item "Coins".
		lc.powerStorePref = StorePrefab("PowerStore", "Coins", "Power");
		lc.coinsStorePref = StorePrefab("CoinsStore", "Gems", "Coins");
		lc.gemsStorePref = StorePrefab("GemsStore", null, null);
		// Only this scene adds the in-app and AdColony wrappers.
		Services(true);
	}
}
