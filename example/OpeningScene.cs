// The start's scene: the bare named objects of the opening scene that the first frames' scripts look up
// by name or through inspector fields, as the Unity scene would hold them (engine scenes are not written).
using UnityEngine;

public static partial class OpeningScene
{
	public static GameObject ScriptsHolder;

	public static void Build()
	{
		var camera = new GameObject("Main Camera", typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -23);

		// Every manager the code fetches from ScriptsHolder. The level-time managers start disabled:
		// GameManager enables them when a level starts and disables them when it ends.
		ScriptsHolder = new GameObject("ScriptsHolder");
		foreach (var type in new[] {
			typeof(ProjectReferenceClass), typeof(GameManager), typeof(AssetsLoader), typeof(CustomTween),
			typeof(CustomVariables), typeof(BlockerManager), typeof(AchievementsManager), typeof(SoundManager),
			typeof(EventManager), typeof(CustomizationInterfaceManager), typeof(AutoEquipAllItems),
			typeof(PerfectPlayManager), typeof(StoreEnemiesCollors), typeof(WorldMapStartLevel), typeof(ResolutionManager),
			typeof(ShowSpriteSheetFrame) })
			ScriptsHolder.AddComponent(type);
		foreach (var type in new[] {
			typeof(InputManager), typeof(PlayerManager), typeof(BlockLockManager), typeof(EnemyManager),
			typeof(NumberComposer), typeof(ScoreManager), typeof(UIUpdate), typeof(RandomReturnShoot),
			typeof(LaserManager), typeof(VisiorManager), typeof(FanManager), typeof(LevelGeneratorManager) })
			((Behaviour)ScriptsHolder.AddComponent(type)).enabled = false;

		var blocker = new GameObject("AllAssetsBlocker", typeof(BoxCollider));
		blocker.transform.localScale = new Vector3(100, 100, 1);
		blocker.transform.position = new Vector3(0, 0, -10);

		var game = ScriptsHolder.GetComponent<GameManager>();
		game.UI_Hud_Ref = Inactive("UI_Hud");
		game.BottomControls_Ref = Inactive("BottomControls");
		game.blockSkillBottomInfo_Ref = Inactive("BlockSkillBottomInfo");
		game.Finished_Ref = Inactive("Finished");

		var hud = game.UI_Hud_Ref.transform;
		var score = Child("LabelScore_Number", hud, typeof(UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text>();
		score.text = "0";
		var perfect = ScriptsHolder.GetComponent<PerfectPlayManager>();
		perfect.NGUILabelScoreReference = score;
		perfect.TargetPerfectPlayHolder_Ref = Child("TargetPerfectPlay", hud, typeof(UnityEngine.UI.Image));
		perfect.LabelTargetPerfectPlayReference = Child("LabelTargetPerfectPlay", perfect.TargetPerfectPlayHolder_Ref.transform, typeof(UnityEngine.UI.Text)).GetComponent<UnityEngine.UI.Text>();
		perfect.PerfectPlayCurrentReference = Child("PerfectPlayCurrent", perfect.TargetPerfectPlayHolder_Ref.transform, typeof(UnityEngine.UI.Image)).GetComponent<UnityEngine.UI.Image>();
		perfect.perfectPlayNoticeReference = Engine.NewPrefab("PerfectPlayNotice");

		// The extra column's cubes (Cube_<column>) that ResolutionManager shows or hides.
		var columns = new GameObject("AddColumnsHolder");
		Child("Cube_1", columns.transform, typeof(MeshRenderer));
		Child("Cube_2", columns.transform, typeof(MeshRenderer));

		// The opening menu stands behind the play plane: the keyboard title leads to a level with it
		// still in the scene, and its buttons' colliders stay out of the enemies' way.
		MainMenu().transform.position = new Vector3(0, 0, 1);
		MenuScreens();

		TitleAndWorldMap(game);
		Level();
		LevelPrefabs(ScriptsHolder.GetComponent<DemoTitleScreen>().InGameCanvas_Ref.transform);
	}

	// ---------------------------------------------------------------- menu screens and popups (touch)
	static GameObject MainMenu() { return Menu("MainMenu", typeof(MainMenuManager), "StartGame", "ShopButton", "Options_Stats"); }

	/// <summary>
	/// The prefabs that GameManager.LoadInterface instantiates from Interfaces/&lt;name&gt;, each with its
	/// manager and named buttons, and BlackBg, the dim behind a popup (black, faded in from clear).
	/// </summary>
	static void MenuScreens()
	{
		Interface(MainMenu());
		Interface(Menu("Shop", typeof(ShopManager)));
		Interface(Menu("Options", typeof(OptionsManager), "BackButton", "CreditsButton", "SoundFXButton", "StoryButton",
			"HowToPlayButton", "CollectionButton", "HighScoreButton"));

		// The level select: its buttons in a row below the three level panels, the level's name and title.
		var levelSelect = Menu("LevelSelect", typeof(LevelSelectManager), "MainMenu", "Shop", "Equip", "StartGame");
		for (int i = 0; i < 4; i++) levelSelect.transform.GetChild(i).localPosition = new Vector3(-6 + 4 * i, -4, 0);
		foreach (var (panel, x) in new[] { ("Level_BG_Left", -4.2f), ("Level_BG_Center", 0f), ("Level_BG_Right", 4.2f) })
		{
			var bg = Child(panel, levelSelect.transform, typeof(BoxCollider), typeof(MeshRenderer));
			bg.transform.localPosition = new Vector3(x, 0.8f, -0.01f);
			bg.transform.localScale = new Vector3(4, 3, 0.1f);
		}
		Child("LevelName", levelSelect.transform, typeof(TextMesh));
		Child("Title_Name", levelSelect.transform, typeof(MeshRenderer));
		Child("Title_Name_Icon", levelSelect.transform, typeof(MeshRenderer));
		Interface(levelSelect);

		Interface(Popup("Credits", typeof(CreditsManager)));
		Interface(Popup("Story", typeof(StoryManager)));
		Interface(Popup("HowToPlay_iPad", typeof(HowToPlayManager)));
		Interface(Popup("HowToPlay_iPhone", typeof(HowToPlayManager)));
		Interface(Popup("HighScore", typeof(HighScoreManager)));
		var soundFx = Popup("SoundFX", typeof(SoundFxManager), "Sound", "FX");
		foreach (var button in new[] { "Sound", "FX" })
			foreach (var state in new[] { "On", "Off" })
				Child(button + state, soundFx.transform.Find(button), typeof(MeshRenderer));
		Interface(soundFx);

		var blackBg = Engine.NewPrefab("BlackBg", typeof(MeshRenderer));
		blackBg.transform.localScale = new Vector3(100, 100, 1);
		blackBg.transform.position = new Vector3(0, 0, -0.5f);
		blackBg.GetComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
		Resources.Register("BlackBg", blackBg);
	}

	/// <summary>A menu screen: its manager and a column of named buttons.</summary>
	static GameObject Menu(string name, System.Type manager, params string[] buttons)
	{
		var screen = new GameObject(name, manager);
		foreach (var button in buttons) Button(button, screen.transform);
		return screen;
	}

	/// <summary>A popup in front of the screen, right of its buttons: its manager, its X and other buttons.</summary>
	static GameObject Popup(string name, System.Type manager, params string[] buttons)
	{
		var popup = Menu(name, manager, "X");
		foreach (var button in buttons) Button(button, popup.transform);
		popup.transform.position = new Vector3(5, 0, -1);
		return popup;
	}

	static void Interface(GameObject prefab) { Resources.Register("Interfaces/" + prefab.name, prefab); }

	// ---------------------------------------------------------------- title screen and world map (keyboard)
	static readonly Color Normal = Color.white, Highlighted = Color.yellow;

	/// <summary>The keyboard title screen, the fade, the world map with its hero and the pause menus.</summary>
	static void TitleAndWorldMap(GameManager game)
	{
		var title = ScriptsHolder.AddComponent<DemoTitleScreen>();
		title.normalButtonColor = Normal;
		title.highLightedButtonColor = Highlighted;
		title.StartScreen_Ref = new GameObject("StartScreen");
		title.MainMenuButtons_Ref = Child("MainMenuButtons", title.StartScreen_Ref.transform);
		title.mainMenuButtonsArray_Ref = Texts(title.MainMenuButtons_Ref.transform, "Title_Start", "Title_Community", "Title_Survey", "Title_Quit");
		title.QuitAppConfirmationPannel_Ref = Child("QuitAppConfirmationPannel", title.StartScreen_Ref.transform);
		title.QuitAppConfirmationPannel_Ref.SetActive(false);
		var quit = title.QuitAppConfirmationPannel_Ref.AddComponent<QuitAppConfirmationPannel>();
		quit.normalButtonColor = Normal;
		quit.highLightedButtonColor = new[] { Highlighted };
		quit.buttonsArray_Ref = Texts(quit.transform, "Quit_No", "Quit_Yes");
		title.IntroMovie_Ref = Inactive("IntroMovie");
		title.InGameCanvas_Ref = new GameObject("InGameCanvas");
		title.FadeInOutAnimation_Ref = FadeInOutAnimation();
		title.WorldMapProjectPrefab16x9_Ref = WorldMap(title.InGameCanvas_Ref.transform);

		var startLevel = ScriptsHolder.GetComponent<WorldMapStartLevel>();
		startLevel.inGameHUD_Ref = game.UI_Hud_Ref;
		startLevel.perfectPlayWorldMapCoinReference = Engine.NewPrefab("PerfectPlayWorldMapCoin", typeof(MeshRenderer));
		startLevel.levelLockedTextureReference = new Texture2D { name = "LevelLocked" };
		startLevel.levelUNLockedTextureReference = new Texture2D { name = "LevelUnlocked" };
		startLevel.currentLevelTextureReference = new Texture2D { name = "CurrentLevel" };
		startLevel.perfectPlayLevelTextureReference = new Texture2D { name = "PerfectPlayLevel" };

		game.InfoScreenPauseMenu_Ref = PauseMenus(title.InGameCanvas_Ref.transform, title.StartScreen_Ref, game.Finished_Ref);
	}

	/// <summary>The full-screen fade: its clip reports black at its start and white at its end.</summary>
	static GameObject FadeInOutAnimation()
	{
		var fade = new GameObject("FadeInOutAnimation", typeof(MeshRenderer), typeof(FadeInOutLevelAnimationScript));
		var clip = new AnimationClip { name = "FadeInOutBlackAnimation", length = 1f };
		clip.AddEvent(new AnimationEvent { time = 0f, functionName = "SetAnimStateToBlack" });
		clip.AddEvent(new AnimationEvent { time = clip.length, functionName = "SetAnimStateToWhite" });
		var animation = fade.AddComponent<Animation>();
		animation.playAutomatically = false;
		animation.AddClip(clip, clip.name);
		return fade;
	}

	/// <summary>
	/// The map's nodes (Level_Start, then levels 1-3 on the lower row and 4-6 back along the upper one),
	/// the boss marker of level 3, and the hero with one path clip per pair of neighbours. A path clip
	/// Level_A_To_B runs from A to B (B right of or below A) and calls AnimCallUpdateLocation at both
	/// ends, so the hero lands whichever way the path is walked.
	/// </summary>
	static GameObject WorldMap(Transform canvas)
	{
		var map = Inactive("WorldMapProjectPrefab16x9");
		var nodes = Child("Nodes", map.transform).transform;
		var names = new[] { "Level_Start", "Level_11", "Level_12", "Level_13", "Level_21", "Level_22", "Level_23" };
		var info = new WorldMapLocationInfo[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			var node = Child(names[i], nodes, typeof(MeshRenderer));
			node.transform.localPosition = i < 4 ? new Vector3(-3 + 2 * i, -1, 0) : new Vector3(3 - 2 * (i - 4), 1, 0);
			info[i] = node.AddComponent<WorldMapLocationInfo>();
			info[i].levelLocked = i > 1;
			info[i].currentLevel = i == 1;
		}
		for (int i = 0; i < 3; i++) { info[i].right = info[i + 1].transform; info[i + 1].left = info[i].transform; }
		info[3].up = info[4].transform; info[4].down = info[3].transform;
		for (int i = 4; i < 6; i++) { info[i].left = info[i + 1].transform; info[i + 1].right = info[i].transform; }

		var boss = Child("BossLevel3", nodes, typeof(ParticleSystem), typeof(WorldMapBossColor));
		boss.GetComponent<WorldMapBossColor>().levelToObserveReference = info[3].gameObject;

		var hero = Child("WorldMapProtagonist", map.transform, typeof(MeshRenderer));
		var move = hero.AddComponent<WorldMapProtagonistMove>();
		var animation = hero.AddComponent<Animation>();
		animation.playAutomatically = false;
		foreach (var path in new[] { "Level_Start_To_11", "Level_11_To_12", "Level_12_To_13", "Level_21_To_13", "Level_22_To_21", "Level_23_To_22" })
		{
			var clip = new AnimationClip { name = path, length = 1f };
			clip.AddEvent(new AnimationEvent { time = 0f, functionName = "AnimCallUpdateLocation" });
			clip.AddEvent(new AnimationEvent { time = clip.length, functionName = "AnimCallUpdateLocation" });
			animation.AddClip(clip, path);
		}
		move.EndMileStone_1_Text_Ref = Child("EndMileStone_1_Text", canvas, typeof(UnityEngine.UI.Text));
		move.ArmoryNA_Text_Ref = Child("ArmoryNA_Text", canvas, typeof(UnityEngine.UI.Text));
		move.EndMileStone_1_Text_Ref.SetActive(false);
		move.ArmoryNA_Text_Ref.SetActive(false);
		move.WorldMapPause_Ref = Child("WorldMapPause", canvas);
		move.WorldMapPause_Ref.SetActive(false);
		return map;
	}

	/// <summary>
	/// The in-game canvas' keyboard menus: the level pause with its rules pages, the world map's pause
	/// and the two confirmations, siblings as the scripts find them.
	/// </summary>
	static GameObject PauseMenus(Transform canvas, GameObject startScreen, GameObject finished)
	{
		var mapPauseObject = canvas.Find("WorldMapPause").gameObject;
		var milestone = canvas.Find("EndMileStone_1_Text").gameObject;
		var armory = canvas.Find("ArmoryNA_Text").gameObject;
		// The pause menu stands before the confirmations, so it reads a frame's keys first: the Return
		// that closes a confirmation does not also act on the pause panel it reopens.
		var infoObject = Child("InfoScreenPauseMenu", canvas);

		var toStartMenu = Child("BackToStartMenuConfirm", canvas);
		toStartMenu.SetActive(false);
		var confirmStart = toStartMenu.AddComponent<BackToStartMenu>();
		confirmStart.normalButtonColor = Normal;
		confirmStart.highLightedButtonColor = Highlighted;
		confirmStart.buttonsArray_Ref = Texts(toStartMenu.transform, "StartMenuConfirm_Yes", "StartMenuConfirm_No");

		var toWorldMap = Child("BackToWorldMapConfirm", canvas);
		toWorldMap.SetActive(false);
		var confirmMap = toWorldMap.AddComponent<BackToWorldMap>();
		confirmMap.normalButtonColor = Normal;
		confirmMap.highLightedButtonColor = Highlighted;
		confirmMap.buttonsArray_Ref = Texts(toWorldMap.transform, "WorldMapConfirm_Yes", "WorldMapConfirm_No");

		var mapPause = mapPauseObject.AddComponent<WorldLevelPauseMenu>();
		mapPause.normalButtonColor = Normal;
		mapPause.highLightedButtonColor = Highlighted;
		mapPause.pannelHolder_Ref = Child("MapPausePanel", mapPauseObject.transform);
		mapPause.buttonsArray_Ref = Texts(mapPause.pannelHolder_Ref.transform, "MapPause_Resume", "MapPause_Survey", "MapPause_StartMenu");
		mapPause.backToStartMenuConfirm_Ref = toStartMenu;
		mapPause.EndMileStone_1_Text_Ref = milestone;
		mapPause.ArmoryNA_Text_Ref = armory;

		var info = infoObject.AddComponent<NGUI_InfoPauseMenu>();
		info.normalButtonColor = Normal;
		info.highLightedButtonColor = Highlighted;
		info.LevelPause_Ref = Child("LevelPause", infoObject.transform);
		info.LevelPause_Ref.SetActive(false);
		info.buttonsArray_Ref = Texts(info.LevelPause_Ref.transform, "Pause_Resume", "Pause_StartMenu", "Pause_WorldMap", "Pause_Survey");
		info.Rules1_Ref = Child("Rules1", infoObject.transform);
		info.Rules1_Ref.SetActive(false);
		info.Rules2_Ref = Child("Rules2", infoObject.transform);
		info.Rules2_Ref.SetActive(false);
		info.WorldMapPause_Ref = mapPauseObject;
		info.StartMenu_Ref = startScreen;
		info.backToStartMenuConfirm_Ref = toStartMenu;
		info.worldMapBackConfirm_Ref = toWorldMap;
		info.EndMileStone_1_Text_Ref = milestone;
		info.ArmoryNA_Text_Ref = armory;
		info.Finished_Ref = finished;
		return infoObject;
	}

	/// <summary>A column of menu entries, each a Text, under parent.</summary>
	static GameObject[] Texts(Transform parent, params string[] names)
	{
		return System.Array.ConvertAll(names, n => Child(n, parent, typeof(UnityEngine.UI.Text)));
	}

	public static GameObject Child(string name, Transform parent, params System.Type[] components)
	{
		var g = new GameObject(name, components);
		g.transform.parent = parent;
		return g;
	}

	static GameObject Inactive(string name)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>A named button with its collider under parent, laid out in a column.</summary>
	public static GameObject Button(string name, Transform parent)
	{
		var g = new GameObject(name, typeof(BoxCollider), typeof(MeshRenderer));
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(0, 2 - parent.childCount, 0);
		g.transform.localScale = new Vector3(2, 0.8f, 0.1f);
		return g;
	}
}
