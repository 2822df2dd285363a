using UnityEngine;

/// <summary>
/// The host's part of each level: the objects that its scripts find, with the components and
/// inspector values they read. Parts of dialogs start hidden.
/// </summary>
public static class Levels
{
	/// <summary>The music of the level loaded last.</summary>
	public static AudioSource music;

	/// <summary>
	/// These names must match the ones passed to Engine.LoadLevel, such as SplashScreen in Program.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterLevel("SplashScreen", BuildSplashScreen);
		Engine.RegisterLevel("MainMenu", BuildMainMenu);
		Engine.RegisterLevel("Tutorial", BuildTutorial);
		Engine.RegisterLevel("ArcadeScene", BuildArcadeScene);
		Engine.RegisterLevel("Achievements", BuildAchievements);
		Engine.RegisterLevel("Leaderboards", BuildLeaderboards);
	}

	static void BuildSplashScreen()
	{
		Make("SplashScreen", true).AddComponent<SplashScreen>();
		Make("DRM", false).AddComponent<DRM>();
		MakeCamera("Main Camera", 0, 0, 5).tag = "MainCamera";
	}

	static void BuildMainMenu()
	{
		GameObject manager = Make("GameManager", false);
		// Kept in music so Show and the tests can read its mute state after scripts change it.
		music = manager.AddComponent<AudioSource>();
		music.clip = new AudioClip { name = "MenuMusic" };
		GameManager game = manager.AddComponent<GameManager>();
		game.gameButtonClip = new AudioClip { name = "ButtonClick" };
		game.m_mute = new Texture2D { name = "Btn_Mute" };
		game.m_unMute = new Texture2D { name = "Btn_UnMute" };
		Make("ItemManager", false).AddComponent<ItemManager>();
		MainTitleLocalize title = Make("MainTitle", true).AddComponent<MainTitleLocalize>();
		title.ZHCN_Material = MakeMaterial("Title_ZH_CN");
		title.ZH_Material = MakeMaterial("Title_ZH");
		title.EN_Material = MakeMaterial("Title_EN");
		title.JA_Material = MakeMaterial("Title_JA");

		// These are the menu's own buttons, shown at start. The next list holds dialog buttons,
		// which start hidden.
		foreach (string name in new[] { "Btn_Play", "Btn_Weapons", "Btn_Options", "Btn_SendFeedback", "Btn_MoreGames", "Btn_Exit", "Btn_Achievements", "Btn_Leaderboards" })
			MakeButton(name, true);
		// Keep the names as written, Btn_Wapons_Close included, because Find and the tap command
		// match names exactly.
		foreach (string name in new[] { "Btn_Options_Close", "Btn_Tutorial", "Btn_Options_BGM_Toggle", "Btn_Options_Music_Toggle", "Btn_SendFeedback_No", "Btn_SendFeedback_Yes", "Btn_MoreApps_No", "Btn_MoreApps_Yes", "FeaturedYes", "Btn_RateApp_No", "Btn_RateApp_Yes", "Btn_RateApp_Later", "Btn_Exit_No", "Btn_Exit_Yes", "Btn_Wapons_Close" })
			MakeButton(name, false);
		foreach (string name in new[] { "Bg_Options", "Ic_Bgm", "Ic_Music", "Bg_SendFeedback", "Bg_MoreApps", "Bg_RateApp", "Bg_Exit", "Bg_Weapons", "Box_Weapon_BigKnife_Image" })
			Make(name, false);
		// BigKnife gets no _Locked overlay, unlike the five weapons in the loop below.
		MakeButton("Box_Weapon_BigKnife", false);
		foreach (string weapon in new[] { "CottonBud", "Ballpen", "Balisong", "Pencil", "Toothpick" }) {
			MakeButton("Box_Weapon_" + weapon, false);
			Make("Box_Weapon_" + weapon + "_Locked", false);
			Make("Box_Weapon_" + weapon + "_Image", false);
		}

		// Each label sits under a group object, so it is found as "group/label", the key
		// UIControl.Awake records.
		MakeLabel("UI Group SendFeedback", "Label_SendFeedback");
		MakeLabel("UI Group MoreApps", "Label_MoreApps");
		MakeLabel("UI Group Exit", "Label_Exit");
		MakeLabel("UI Group RateApp", "Label_RateApp");
	}

	static void BuildTutorial()
	{
		Make("Tutorial", false).AddComponent<Tutorial>();
		// Two tutorial pages side by side, 4 units apart on x.
		Make("tutorial_1", true, 0, 0);
		Make("tutorial_2", true, 4, 0);
		MakeButton("Btn_Arrow_Next", true);
		MakeButton("Btn_Arrow_Prev", false);
		MakeButton("Btn_Next_Fail", false);
	}

	static void BuildArcadeScene()
	{
		// Orthographic size 5 at 960 by 640 shows x from -1.25 to 13.75 and y from 0 to 10 around
		// (6.25, 5).
		MakeCamera("Main Camera", 6.25f, 5, 5).tag = "MainCamera";
		// The UI lives near y -9000, far outside the main camera. Size 1 shows x -1.5 to 1.5 and y
		// -9001 to -8999.
		MakeCamera("UI Camera", 0, -9000, 1);
		// At z 10 it is farther from the cameras at z -10 than the playfield at z 0.
		Make("Background", true, 6.25f, 5, 10);

		GameObject core = Make("CoreScript", false);
		music = core.AddComponent<AudioSource>();
		music.clip = new AudioClip { name = "GameMusic" };
		music.mute = true;
		SoundManager sound = core.AddComponent<SoundManager>();
		sound.woodSfxClip = new AudioClip { name = "WoodStab" };
		sound.handSfxClip = new AudioClip { name = "MaleHandStab" };
		sound.femHandSfxClip = new AudioClip { name = "FemaleHandStab" };
		sound.btnClip = new AudioClip { name = "ButtonClick" };
		sound.achieveSfxClip = new AudioClip { name = "Achievement" };
		core.AddComponent<AchievementScript>();
		CoreScript script = core.AddComponent<CoreScript>();
		script.blood = Make("Blood", false);
		script.woodStab = Make("WoodStab", false);
		// BG Score at z 1 sits just behind the UI Score text at z 0, in the upper left of the UI
		// view.
		Make("BG Score", true, -1.2f, -8999.2f, 1);
		script.uiScore = Make("UI Score", true, -1.2f, -8999.2f);
		script.uiScore.AddComponent<TextMesh>().text = "00";
		ScreenPlacement placement = script.uiScore.AddComponent<ScreenPlacement>();
		placement.position = ScreenPosition.UpperLeft;
		placement.pixelOffset = new Vector2(40, 30);

		GameObject weapon = Make("Weapon", true, 12.5f, 7.5f);
		MakeCollider(weapon, 0.5f, 2).isTrigger = true;
		weapon.AddComponent<WeaponController>();
		foreach (string name in new[] { "Cottonbud", "Ballpen", "Balisong", "Pencil", "Toothpick", "balisonghandleA", "balisonghandleB" })
			Make(name, true, 12.5f, 7.5f).transform.parent = weapon.transform;
		foreach (string name in new[] { "Fhand_w_anims", "Mhand_w_anims" }) {
			GameObject hand = Make(name, true, 7, 3);
			Animation animation = hand.AddComponent<Animation>();
			animation.AddClip(new AnimationClip(), "init");
			animation.AddClip(new AnimationClip(), "hurt");
			hand.AddComponent<AnimationController>();
		}
		string[] fingers = { "Thumb", "Index", "Middle", "Ring", "Pinky" };
		// Fingers sit at x 3, 5, 7, 9 and 11 on y 4. Each is 0.6 wide and tagged Hand.
		for (int i = 0; i < fingers.Length; i++)
			MakeCollider(Make(fingers[i], false, 3 + 2 * i, 4), 0.6f, 1).tag = "Hand";
		string[] gaps = { "ThumbCollider", "IndexCollider", "RingCollider", "PinkyCollider" };
		// Gaps fall between the fingers at x 4, 6, 8 and 10. There are four gaps for five fingers,
		// each 1 wide and tagged Sphere.
		for (int i = 0; i < gaps.Length; i++)
			MakeCollider(Make(gaps[i], false, 4 + 2 * i, 4), 1, 1).tag = "Sphere";
		// Two objects share the name Spaces, left and right of the hand. GameObject.Find returns
		// only the first one made.
		MakeCollider(Make("Spaces", false, -0.5f, 7.5f), 1, 1);
		MakeCollider(Make("Spaces", false, 13, 7.5f), 1, 1);

		// y -9010 lies outside the UI camera's view (-9001 to -8999), so these game-over parts are
		// out of sight even though shown.
		Make("UI Score GameOver", true, 0, -9010).AddComponent<TextMesh>();
		Make("Img_Fail", true, 0, -9010);
		MakeButton("Btn_Home", true, -0.5f, -9010);
		MakeButton("Btn_Reset_Fail", true, 0.5f, -9010);
		Make("Dim_Mask", false, 0, -9000, 0.5f);
		// The pause menu pieces sit at x 1.4, near the right edge of the UI view at 1.5.
		Make("Bg_Pause_Menu", true, 1.4f, -8998.78f, 1);
		MakeButton("Btn_Dropdown", true, 1.4f, -8999.16f);
		MakeButton("Btn_Reset", true, 1.4f, -8998.85f);
		MakeButton("Btn_IGM_Home", true, 1.4f, -8998.53f);

		Make("HighScoreText", false, 0, -8999.2f);
		Make("Bg_Inputname", false, 0, -9000, 0.8f);
		foreach (string name in new[] { "Btn_Accept", "Btn_Down_Arrow", "Btn_Left_Arrow", "Btn_Right_Arrow", "Btn_Up_Arrow" })
			MakeButton(name, false, 0, -9000.6f);
		NameInput nameInput = Make("NameInput", false).AddComponent<NameInput>();
		nameInput.letterBoxes = new TextMesh[5];
		// Five boxes fill letterBoxes' five slots, at x -0.8, -0.4, 0, 0.4 and 0.8.
		for (int i = 0; i < 5; i++) {
			nameInput.letterBoxes[i] = Make("LetterBox" + (i + 1), false, -0.8f + 0.4f * i, -9000).AddComponent<TextMesh>();
			nameInput.letterBoxes[i].text = "_";
		}
		nameInput.nameTexture = new Texture[] { new Texture2D { name = "LetterBox_Normal" }, new Texture2D { name = "LetterBox_Lit" } };

		Make("BG_Achievements", false, 0, -8999.5f);
		Make("BG_Achievements_Half", false, 0, -8999.5f);
		// Both pop-up labels share one group: the second MakeLabel finds the group the first one
		// made.
		MakeLabel("UI Group Pop Up", "lbl_popup_uil");
		MakeLabel("UI Group Pop Up", "lbl_popup2_uil");
		GameObject fps = Make("FPS", true, 1.2f, -9000.9f);
		fps.AddComponent<GUIText>();
		fps.AddComponent<FPSChecker>();
	}

	static void BuildAchievements()
	{
		Make("AchievementScript", false).AddComponent<AchievementScript>();
		MakeCamera("UI Camera", 0, -9000, 1);
		MakeButton("Page_Up", true, 1.3f, -8999.4f);
		MakeButton("Page_Down", true, 1.3f, -9000.6f);
		MakeButton("Btn_Back_Achievements", true, -1.3f, -9000.8f);
		// Rows 1 to 4 sit at y -8999.75, -9000.2, -9000.65 and -9001.1. The lock and icon below
		// sit on row 4.
		for (int i = 1; i <= 4; i++) {
			Make("Unlock_Achievement_List_" + i, false, -1, -8999.3f - 0.45f * i);
			MakeLabel("UI Group Labels", "lbl_ach" + i + "_uiL");
			MakeLabel("UI Group Labels", "lbl_ach" + i + "_uiL_dsc");
		}
		Make("Lock_Achievement_List_4", true, -1, -9001.1f);
		Make("Ic_Achievement_4", true, -1, -9001.1f);
	}

	static void BuildLeaderboards()
	{
		MakeCamera("Main Camera", 0, 0, 5).tag = "MainCamera";
		LeaderboardsScript leaderboards = Make("LeaderboardsScript", false).AddComponent<LeaderboardsScript>();
		// HighScoresText is indexed here, not created, so it must already hold ten slots. Rows run
		// from y 4 down to -3.2.
		for (int i = 0; i < 10; i++) {
			leaderboards.HighScoresText[i] = Make("HighScore" + (i + 1), true, 0, 4 - 0.8f * i);
			leaderboards.HighScoresText[i].AddComponent<TextMesh>();
		}
		MakeButton("Btn_Local", true, -3, -4.5f);
		MakeButton("Btn_Global", true, 0, -4.5f);
		MakeButton("Btn_Back", true, 3, -4.5f);
	}

	/// <summary>
	/// Every object gets a renderer, and its enabled flag is what "shown" means to Program and the
	/// tests.
	/// </summary>
	static GameObject Make(string name, bool shown, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.renderer.enabled = shown;
		return go;
	}

	static UIButton MakeButton(string name, bool shown, float x = 0, float y = 0)
	{
		return Make(name, shown, x, y).AddComponent<UIButton>();
	}

	static void MakeLabel(string group, string name)
	{
		// Reusing a group that already exists lets several labels share one parent.
		GameObject parent = GameObject.Find(group) ?? Make(group, false);
		GameObject label = Make(name, true);
		// The parent is set before UILabel is added, because UIControl.Awake keys the control by
		// the parent's name and its own.
		label.transform.parent = parent.transform;
		// A single space is the blank value; the tests expect it back after a dialog closes.
		label.AddComponent<UILabel>().Value = " ";
	}

	static GameObject MakeCamera(string name, float x, float y, float size)
	{
		// Hidden, so Show never lists cameras. z -10 places them before the scene at z 0 and
		// beyond.
		GameObject go = Make(name, false, x, y, -10);
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	/// <summary>A box as deep as the scene, so that x and y decide.</summary>
	static Collider MakeCollider(GameObject go, float width, float height)
	{
		Collider collider = go.AddComponent<Collider>();
		collider.size = new Vector3(width, height, 20);
		return collider;
	}

	static Material MakeMaterial(string name)
	{
		return new Material(Shader.Find("Unlit/Texture")) { name = name };
	}
}
