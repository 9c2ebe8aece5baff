// The start's scene: the bare named objects of the opening scene that the first frames' scripts look up
// by name or through inspector fields, as the Unity scene would hold them (engine scenes are not written).
using UnityEngine;

public static class OpeningScene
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

		var menu = new GameObject("MainMenu", typeof(MainMenuManager));
		foreach (var button in new[] { "StartGame", "ShopButton", "Options_Stats" })
			Button(button, menu.transform);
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
