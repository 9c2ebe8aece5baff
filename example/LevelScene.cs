// The start's scene, continued: the objects a level needs, as the Unity scene and the MainGameHolder
// prefab would hold them: the objects that GameManager.StartGame, AssetsLoader.LoadGame, ChangeBg,
// AfterGo and the managers' CustomConstructor and Update look up by name or through inspector fields.
using UnityEngine;
using UnityEngine.UI;

public static partial class OpeningScene
{
	/// <summary>The MainGameHolder prefab, registered under Resources "MainGameHolder".</summary>
	public static GameObject MainGameHolder;

	static void Level()
	{
		var holder = ScriptsHolder;
		var game = holder.GetComponent<GameManager>();
		var hud = game.UI_Hud_Ref.transform;

		// The HUD parts the level managers read.
		holder.GetComponent<NumberComposer>().NGUILabelScoreReference = holder.GetComponent<PerfectPlayManager>().NGUILabelScoreReference;

		var blockLock = Child("BlockLockIcon", hud, typeof(Image), typeof(NGUISkillReadyGlow));
		Child("BlankButton", blockLock.transform, typeof(Image));
		Child("BlockLockIconFill", hud, typeof(Image), typeof(NGUIMakeBiggerInTime));
		// The zone labels a kill makes bigger (FieldPoint<n>: the zone worth n hundred) and the
		// points label a kill shows.
		foreach (var n in new[] { 1, 2, 3, 5 })
			Child("FieldPoint" + n, hud, typeof(Text), typeof(Outline), typeof(NGUIMakeBiggerInTime)).GetComponent<NGUIMakeBiggerInTime>().flashPointsReference = Engine.NewPrefab("FlashPoints");
		var points = Engine.NewPrefab("PointsAwarded", typeof(TextMesh));
		Prefab("Shadow", points.transform, typeof(TextMesh));
		holder.GetComponent<ScoreManager>().PointsAwardedReference = points;
		var tints = holder.GetComponent<StoreEnemiesCollors>();
		tints.enemy_RED = Color.red; tints.enemy_BLUE = Color.blue; tints.enemy_GREEN = Color.green;
		// The boss's energy bar, off screen until a boss has entered.
		var bossBar = Child("BossEnergyBarHolder", hud);
		bossBar.transform.localPosition = new Vector3(9999, 343, 0);
		Child("BossEnergyCurrent", bossBar.transform, typeof(Image));
		// The fire buttons in the bottom controls (the iPad pair, as deviceType names an iPad).
		FireButton("BlueButtonIpad", -4.5f, game.BottomControls_Ref.transform);
		FireButton("RedButtonIpad", 4.5f, game.BottomControls_Ref.transform);

		var generator = holder.GetComponent<LevelGeneratorManager>();
		var generatorHolder = Child("GeneratorHolder", Child("Generator", hud).transform);
		generator.GeneratorBGReference = Child("GeneratorBG", generatorHolder.transform, typeof(Image));
		generator.GeneratorCurrentReference = Child("GeneratorCurrent", generatorHolder.transform, typeof(Image));
		generator.GeneratorRefillEffect_Ref = Child("GeneratorRefillEffect", generatorHolder.transform, typeof(Animation));
		generator.PressEnterForSuperWeapon_Ref = Child("PressEnterForSuperWeapon", hud);
		generator.ShowMiddleTextForSuperWeapon_Ref = Child("ShowMiddleTextForSuperWeapon", hud, typeof(EffectManager));
		generator.PressEnterForSuperWeapon_Ref.SetActive(false);
		generator.ShowMiddleTextForSuperWeapon_Ref.SetActive(false);
		generator.FinalBlowPrefab_Ref = Engine.NewPrefab("FinalBlow", typeof(DestoryThisInTime));
		generator.FinalBlowPrefab_Ref.GetComponent<DestoryThisInTime>().timer = 1;
		generator.GeneratorExplosionReference = Engine.NewPrefab("GeneratorExplosion");

		// The shield icons, and Finished with its text effect and the wait before the LevelComplete screen.
		var energy = Child("EnergyBar", hud, typeof(EnergyManager)).GetComponent<EnergyManager>();
		energy.energyLevels = new GameObject[10];
		for (int i = 0; i < 10; i++) energy.energyLevels[i] = Child("Energy" + (i + 1), energy.transform, typeof(Image));
		game.Finished_Ref.AddComponent<EffectManager>();
		game.Finished_Ref.AddComponent<LevelFinishedLogic>();

		// The MainGameHolder prefab: eight lanes with their spawn colliders, the player, the edges,
		// the background holder and the skill buttons (destroyed when the skill is not equipped).
		MainGameHolder = Engine.NewPrefab("MainGameHolder");
		var root = MainGameHolder.transform;
		for (int i = 1; i <= 8; i++)
		{
			var line = Prefab("Line" + i, root);
			line.transform.localPosition = new Vector3(-3.15f + 0.9f * (i - 1), 5.5f, 0);
			var lane = Prefab("Line" + i + "Collider", line.transform, typeof(BoxCollider), typeof(CheckFreePosition));
			lane.GetComponent<BoxCollider>().isTrigger = true;
			lane.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
		}
		var player = Prefab("PlayerHolder", root);
		player.transform.localPosition = new Vector3(0, -4.5f, 0);
		var body = Prefab("Player", player.transform, typeof(MeshRenderer), typeof(Animation), typeof(BoxCollider));
		body.GetComponent<BoxCollider>().isTrigger = true;
		body.GetComponent<BoxCollider>().size = new Vector3(0.8f, 2.4f, 1);
		// The shield around the cannon and its hit animation (a one-pass sprite sheet).
		var shield = Prefab("Shield", player.transform, typeof(MeshRenderer), typeof(dog_eyes), typeof(ShieldManager));
		var shieldHit = Prefab("Shield_Hit", shield.transform, typeof(MeshRenderer), typeof(dog_eyes)).GetComponent<dog_eyes>();
		shieldHit.uvAnimationTileY = 1;
		shieldHit.PingPong = shieldHit.loop = false;
		shieldHit.DelayStart = 0;
		var protagonist = Prefab("protagonist", player.transform, typeof(Animation), typeof(PlayFBXAnimation));
		foreach (var clip in new[] { "shoot", "hit", "moveleft", "moveright", "gameover" })
			protagonist.GetComponent<Animation>().AddClip(new AnimationClip { name = clip }, clip);
		protagonist.GetComponent<Animation>().playAutomatically = false;
		Prefab("ProtagonistOBJ", protagonist.transform, typeof(SkinnedMeshRenderer));
		Prefab("Tornado_protagonist", protagonist.transform);
		// The edges stand where ResolutionManager puts them for its one added column, so that the
		// cannon reaches Line1 and Line8 on both starts (only the level select's moves them).
		Prefab("EdgeLeft", root).transform.localPosition = new Vector3(-3.332564f, -4.5f, 0);
		Prefab("EdgeRight", root).transform.localPosition = new Vector3(3.332564f, -4.5f, 0);
		Prefab("BgHolder", root);
		// The score zones' borders, top to bottom, and the line below which an enemy hits the generator.
		for (int i = 1; i <= 3; i++)
			Prefab("Grid_Line" + i, root).transform.localPosition = new Vector3(0, 5 - 2.5f * i, 0);
		Prefab("DestroyEnemyPoint", root).transform.localPosition = new Vector3(0, -5.2f, 0);
		// The skill buttons, right of the lanes (out of the enemies' way).
		var buttons = new[] { "VisorButton", "LaserButton", "FanButton" };
		for (int i = 0; i < 3; i++)
			Prefab(buttons[i], root, typeof(BoxCollider), typeof(MeshRenderer)).transform.localPosition = new Vector3(4.2f, -1.5f - i, 0);
		// The touch HUD's pause button, right of the lanes.
		Prefab("PauseButton", root, typeof(BoxCollider), typeof(MeshRenderer)).transform.localPosition = new Vector3(4.2f, 5.5f, 0);
		Resources.Register("MainGameHolder", MainGameHolder);

		// The player's bullets (Resources "<colour>Bullet").
		foreach (var colour in new[] { "Red", "Blue", "Purple" })
		{
			var bullet = Engine.NewPrefab(colour + "Bullet", typeof(BoxCollider), typeof(MeshRenderer), typeof(PlayerAmo));
			bullet.GetComponent<BoxCollider>().isTrigger = true;
			bullet.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.4f, 1);
			Resources.Register(colour + "Bullet", bullet);
		}
	}

	/// <summary>A fire button with its idle/over/purple textures, on the bottom controls.</summary>
	static void FireButton(string name, float x, Transform parent)
	{
		var button = Child(name, parent, typeof(BoxCollider), typeof(MeshRenderer), typeof(ChangeFireButtonsStates));
		button.transform.localPosition = new Vector3(x, -4.5f, -1);
		button.transform.localScale = new Vector3(1.5f, 1.5f, 0.1f);
		var states = button.GetComponent<ChangeFireButtonsStates>();
		states.idle = new Texture2D { name = name + "Idle" };
		states.over = new Texture2D { name = name + "Over" };
		states.purpleIdle = new Texture2D { name = name + "PurpleIdle" };
		states.purpleOver = new Texture2D { name = name + "PurpleOver" };
	}

	public static GameObject Prefab(string name, Transform parent, params System.Type[] components)
	{
		var g = Engine.NewPrefab(name, components);
		g.transform.SetParent(parent, false);
		return g;
	}
}
