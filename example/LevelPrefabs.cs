// The start's scene, continued: the prefabs that a running level loads from Resources and that hold a game
// script, a collider or a clip event the code relies on, as the Unity project's Resources folder holds
// them (enemies, the boss, shots, skills, the generator's parts, smokes, the end and pause screens), and
// the in-game canvas' game-over screen. Art-only loads stay blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class OpeningScene
{
	/// <summary>The enemies' layer: the project's physics setting lets enemies pass through each other.</summary>
	public const int EnemyLayer = 10;

	static void LevelPrefabs(Transform inGameCanvas)
	{
		Enemies();
		Boss();

		// The return shots: a parried bullet's (also the CannonMadly's), the boss's sky shot and the clouds' shot.
		foreach (var name in new[] { "ReturnShoot", "RandomReturnShoot", "RandomReturnShootClouds" })
		{
			var shot = Engine.NewPrefab(name, typeof(BoxCollider), typeof(ReturnShoot));
			shot.GetComponent<BoxCollider>().isTrigger = true;
			shot.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
			Resources.Register(name, shot);
		}

		// The block lock's flash (its clip calls AnimComplete at its end) and the enemies' panic animations,
		// removed once the lock is over.
		var flash = Engine.NewPrefab("Block_Lock_Flash", typeof(MeshRenderer), typeof(BlockLockAnimationComplete));
		flash.AddComponent<Animation>().AddClip(Clip("Block_Lock_Flash", "AnimComplete"), "Block_Lock_Flash");
		Resources.Register("Block_Lock_Flash", flash);
		foreach (var kind in new[] { "Madly", "Multi", "Blinky", "DoubleStony", "Flippy", "Stony", "4in1" })
			Resources.Register("EnemyAnimations/" + kind + "_Panic", Engine.NewPrefab(kind + "_Panic", typeof(CheckBlockLockStatus)));

		// The generator's orb (a falling body whose child collider is caught) and the shockwave of an
		// enemy at the bottom.
		var orb = Engine.NewPrefab("Generator_Orb", typeof(Rigidbody), typeof(GeneratorOrbLogic));
		var logic = orb.GetComponent<GeneratorOrbLogic>();
		Prefab("Generator_Orb", orb.transform, typeof(SphereCollider)).GetComponent<SphereCollider>().isTrigger = true;
		logic.Generator_Orb_Blink_Ref = Prefab("Generator_Orb_Blink", orb.transform, typeof(SkinnedMeshRenderer));
		logic.refillEffect = Prefab("RefillEffect", orb.transform);
		logic.refillEffect.SetActive(false);
		Resources.Register("Generator_Orb", orb);
		var shockwave = Engine.NewPrefab("Shockwave", typeof(BoxCollider), typeof(ShockWaveBlashCheckHit));
		shockwave.GetComponent<BoxCollider>().isTrigger = true;
		shockwave.GetComponent<BoxCollider>().size = new Vector3(8, 1, 1);
		Resources.Register("Explosions/Shockwave", shockwave);

		// The smokes, their clouds above the screen.
		foreach (var (type, script) in new[] { ("Simple", typeof(SimpleSmoke)), ("Thunder", typeof(ThunderSmoke)), ("Supar", typeof(SuparSmoke)) })
		{
			var smoke = Engine.NewPrefab(type + "_Smoke", typeof(MeshRenderer), script);
			smoke.transform.position = new Vector3(0, 10, 0);
			Resources.Register("Smokes/" + type + "_Smoke", smoke);
		}

		// The game over: the explosion with its GameOverManager, and the in-game canvas' info screen
		// (off screen) with its two keyboard buttons.
		Resources.Register("Explosions/GameOverAnimation", Engine.NewPrefab("GameOverAnimation", typeof(GameOverManager)));
		var gameOver = Child("InfoScreenGameOverHolder", inGameCanvas);
		gameOver.transform.localPosition = new Vector3(9999, 0, 0);
		gameOver.AddComponent<InfoScreenGameOverManager>().buttonsArray_Ref = new[] {
			Child("ButtonWorldMap", gameOver.transform, typeof(RectTransform), typeof(Text)),
			Child("ButtonTryAgain", gameOver.transform, typeof(RectTransform), typeof(Text)) };

		// The LevelComplete interface: its manager, the end screen (off screen) and the level-3 notice.
		var complete = Engine.NewPrefab("LevelComplete", typeof(LevelCompleteManager));
		var particle = Engine.NewPrefab("PointIntoToken", typeof(DestoryThisInTime));
		particle.GetComponent<DestoryThisInTime>().timer = 0.3f;
		complete.GetComponent<LevelCompleteManager>().pointsIntoTokensParticleReference = particle;
		var end = Prefab("InfoScreenEndProtoHolder", complete.transform);
		end.transform.localPosition = new Vector3(9999, 0, 0);
		Prefab("LabelScoreValue", end.transform, typeof(Text));
		Prefab("LabelTokensValue", end.transform, typeof(Text));
		Prefab("TokenIcon", end.transform);
		Prefab("BlocklockUnlocked", complete.transform);
		Resources.Register("Interfaces/LevelComplete", complete);

		// The touch Pause interface: PauseManager and its buttons, in front of the level.
		var pause = Engine.NewPrefab("Pause", typeof(PauseManager));
		foreach (var button in new[] { "Continue", "How_To_Play", "Sound/FX", "Level_Select", "MainMenu" })
			Button(button, pause.transform);
		pause.transform.position = new Vector3(-4, 0, -0.8f);
		Resources.Register("Interfaces/Pause", pause);
	}

	/// <summary>
	/// The enemy prefabs (Resources "Enemies/&lt;name&gt;"): the body (enemy layer, EnemiesTag, trigger
	/// collider, renderer, the kind's script) and its model (Animation whose clips end in CheckIfMustLoop,
	/// PlayFBXAnimation) holding the mesh tinted after the body's colour; the kinds' own parts; the colour
	/// textures.
	/// </summary>
	static void Enemies()
	{
		Physics.IgnoreLayerCollision(EnemyLayer, EnemyLayer);
		foreach (var colour in new[] { "Red", "Blue", "Purple" })
		{
			Enemy("Madly_" + colour, typeof(EnemyMadly));
			Prefab("Contour", Enemy("Zombie_" + colour, typeof(EnemyZombie)).transform, typeof(EnemyHitFlashContour));
			foreach (var kind in new[] { "Multi", "Blinky", "Flippy", "4in1", "CannonMadly" })
				Resources.Register("Textures/" + kind + colour + "Body", new Texture2D { name = kind + colour + "Body" });
		}
		Enemy("Stony_Red", typeof(EnemyStony));
		Enemy("Stony_Blue", typeof(EnemyStony));
		foreach (var kind in new[] { typeof(EnemyMulti), typeof(EnemyBlinky), typeof(EnemyFlippy) }) Enemy(kind.Name.Substring(5), kind);
		for (int i = 0; i < 4; i++)
		{
			// The minis are the 4in1's quarters: 4in1_0 top left, 4in1_1 top right, 4in1_2 and 4in1_3 below.
			var quarter = Enemy("4in1_" + i, typeof(Enemy4in1)).GetComponent<BoxCollider>();
			quarter.center = new Vector3(i % 2 == 0 ? -0.2f : 0.2f, i < 2 ? 0.2f : -0.2f, 0);
			quarter.size = new Vector3(0.4f, 0.4f, 1);
		}

		Enemy("DoubleStony", typeof(EnemyDoubleStony)).AddComponent<dog_eyes>(); // its face's sprite sheet
		foreach (var face in new[] { "DoubleStony", "DoubleStonyPunish" }) Resources.Register("Textures/" + face, new Texture2D { name = face });

		var four = Enemy("4in1", typeof(Enemy4in1));
		four.transform.Find("Model").name = "4in1";
		var broken = Model(four.transform, "Re4in1Break", "CreateSmall4in1Enemy", "break");
		broken.SetActive(false);
		four.GetComponent<Enemy4in1>().Re4in1Break_Ref = broken;

		var cannon = Enemy("CannonMadly", typeof(EnemyCannonMadly)).transform.Find("Model");
		cannon.GetComponent<Animation>().AddClip(Clip("shoot", "ShootBulletDonw"), "shoot");
		cannon.gameObject.AddComponent<CannonMadlyFireDown>();
	}

	static GameObject Enemy(string name, Type script)
	{
		var enemy = Engine.NewPrefab(name, typeof(BoxCollider), typeof(MeshRenderer), script);
		enemy.layer = EnemyLayer;
		enemy.tag = "EnemiesTag";
		enemy.GetComponent<BoxCollider>().isTrigger = true;
		enemy.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
		var model = Model(enemy.transform, "Model", "CheckIfMustLoop", "blink", "hit", "panic", "tornado");
		Prefab("Body", model.transform, typeof(SkinnedMeshRenderer), typeof(ChangeEnemyTintColor));
		Resources.Register("Enemies/" + name, enemy);
		return enemy;
	}

	/// <summary>A model whose clips each end in a call of `function`.</summary>
	static GameObject Model(Transform parent, string name, string function, params string[] clips)
	{
		var model = Prefab(name, parent, typeof(Animation), typeof(PlayFBXAnimation));
		foreach (var clip in clips) model.GetComponent<Animation>().AddClip(Clip(clip, function), clip);
		return model;
	}

	/// <summary>A clip of `length` seconds whose event at `at` (default: its end) calls the given function.</summary>
	static AnimationClip Clip(string name, string function, float length = 1, float at = -1)
	{
		var clip = new AnimationClip { name = name, length = length };
		if (function != null) clip.AddEvent(new AnimationEvent { time = at < 0 ? length : at, functionName = function });
		return clip;
	}

	/// <summary>
	/// The boss prefab Enemies/Boinky: its trigger collider, its clips (the hit clip ends in
	/// CheckIfMustLoop), the Boinky body tinted to its colour, and its pieces: BossPieces, whose model
	/// hides its body and spreads six explosions from its Dummy002..007 through its clip's event
	/// Create6Explosions, then drops BlockLockDrop.
	/// </summary>
	static void Boss()
	{
		var boss = Engine.NewPrefab("Boinky", typeof(BoxCollider), typeof(Animation), typeof(PlayFBXAnimation), typeof(NewBossBoinkyManager));
		boss.transform.position = new Vector3(0, 8, 0);
		boss.GetComponent<BoxCollider>().isTrigger = true;
		boss.GetComponent<BoxCollider>().size = new Vector3(2.4f, 2, 1);
		var animation = boss.GetComponent<Animation>();
		foreach (var clip in new[] { "enter", "moveleft", "moveright", "attack", "up" }) animation.AddClip(Clip(clip, null), clip);
		animation.AddClip(Clip("hit", "CheckIfMustLoop", 0.3f), "hit");
		Prefab("Boinky", boss.transform, typeof(SkinnedMeshRenderer));

		var pieces = Engine.NewPrefab("BossPieces");
		var model = Prefab("BoinkyPieces", pieces.transform, typeof(Animation), typeof(NewBossBoinky6Explosions));
		model.GetComponent<Animation>().AddClip(Clip("explode", "Create6Explosions", 1, 0), "explode");
		model.GetComponent<NewBossBoinky6Explosions>().BossDropBlockLockReference = Engine.NewPrefab("BlockLockDrop");
		Prefab("Object002", model.transform, typeof(SkinnedMeshRenderer));
		for (int i = 2; i < 8; i++) Prefab("Dummy00" + i, model.transform).transform.localPosition = new Vector3(i - 4.5f, 0, 0);
		boss.GetComponent<NewBossBoinkyManager>().BossPiecesReference = pieces;
		Resources.Register("Enemies/Boinky", boss);
	}
}
