// Jobs J18 (boss) and J19 (hazards: smoke, wind, the cannon), and their rules.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossAndHazardsTests
{
	static GameObject Part(string name, Transform parent, params System.Type[] components)
	{
		var g = Engine.NewPrefab(name, components);
		g.transform.SetParent(parent, false);
		return g;
	}

	static AnimationClip Clip(string name, float length, string function = null, float at = 0)
	{
		var clip = new AnimationClip { name = name, length = length };
		if (function != null) clip.AddEvent(new AnimationEvent { time = at, functionName = function });
		return clip;
	}

	/// <summary>
	/// The boss prefab Enemies/Boinky as it is held: its trigger collider, its clips (the hit clip ends
	/// in CheckIfMustLoop), the Boinky body tinted to its colour, and its pieces: BossPieces, whose model
	/// hides its body and spreads six explosions from its Dummy002..007 through its clip's event
	/// Create6Explosions, then drops BlockLockDrop. Also the sky shot RandomReturnShoot and the enemy
	/// colours of the scene.
	/// </summary>
	static void BossPrefabs()
	{
		var colours = OpeningScene.ScriptsHolder.GetComponent<StoreEnemiesCollors>();
		colours.enemy_RED = Color.red; colours.enemy_BLUE = Color.blue; colours.enemy_GREEN = Color.green;

		var boss = Engine.NewPrefab("Boinky", typeof(BoxCollider), typeof(Animation), typeof(PlayFBXAnimation), typeof(NewBossBoinkyManager));
		boss.transform.position = new Vector3(0, 8, 0);
		boss.GetComponent<BoxCollider>().isTrigger = true;
		boss.GetComponent<BoxCollider>().size = new Vector3(2.4f, 2, 1);
		var animation = boss.GetComponent<Animation>();
		foreach (var clip in new[] { "enter", "moveleft", "moveright", "attack", "up" }) animation.AddClip(Clip(clip, 1), clip);
		animation.AddClip(Clip("hit", 0.3f, "CheckIfMustLoop", 0.3f), "hit");
		Part("Boinky", boss.transform, typeof(SkinnedMeshRenderer));

		var pieces = Engine.NewPrefab("BossPieces");
		var model = Part("BoinkyPieces", pieces.transform, typeof(Animation), typeof(NewBossBoinky6Explosions));
		model.GetComponent<Animation>().AddClip(Clip("explode", 1, "Create6Explosions"), "explode");
		model.GetComponent<NewBossBoinky6Explosions>().BossDropBlockLockReference = Engine.NewPrefab("BlockLockDrop");
		Part("Object002", model.transform, typeof(SkinnedMeshRenderer));
		for (int i = 2; i < 8; i++) Part("Dummy00" + i, model.transform).transform.localPosition = new Vector3(i - 4.5f, 0, 0);
		boss.GetComponent<NewBossBoinkyManager>().BossPiecesReference = pieces;
		Resources.Register("Enemies/Boinky", boss);

		var shot = Engine.NewPrefab("RandomReturnShoot", typeof(BoxCollider), typeof(ReturnShoot));
		shot.GetComponent<BoxCollider>().isTrigger = true;
		shot.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
		Resources.Register("RandomReturnShoot", shot);
	}

	/// <summary>The player's bullets (Resources "<colour>Bullet"): PlayerAmo flies each up.</summary>
	static void Bullets()
	{
		foreach (var colour in new[] { "Red", "Blue", "Purple" })
		{
			var bullet = Engine.NewPrefab(colour + "Bullet", typeof(BoxCollider), typeof(PlayerAmo));
			bullet.GetComponent<BoxCollider>().isTrigger = true;
			bullet.GetComponent<BoxCollider>().size = new Vector3(0.1f, 0.3f, 1);
			Resources.Register(colour + "Bullet", bullet);
		}
	}

	static List<string> Sounds()
	{
		var sounds = new List<string>();
		Engine.SoundPlayed += sounds.Add;
		return sounds;
	}

	/// <summary>Level 3 run on until its boss has entered the stage (its waves end at 2 s).</summary>
	static NewBossBoinkyManager Boss()
	{
		LevelScene.Start(3);
		BossPrefabs();
		Bullets();
		Engine.RunSeconds(9);
		return Object.FindObjectOfType<NewBossBoinkyManager>();
	}

	static Color BossColour(NewBossBoinkyManager boss) { return boss.transform.Find("Boinky").GetComponent<Renderer>().material.color; }

	/// <summary>
	/// While the boss is above the player, fires the red (D) or blue (A) bullet its colour shows, or
	/// the other one when `wrong`, until `until` holds.
	/// </summary>
	static void ShootAtBoss(NewBossBoinkyManager boss, bool wrong, System.Func<bool> until)
	{
		for (int i = 0; i < 300 && !until(); i++)
		{
			var colour = BossColour(boss);
			if (Mathf.Abs(boss.transform.position.x) < 0.5f && colour != Color.green)
				Input.QueueKeyPress((colour == Color.red) != wrong ? KeyCode.D : KeyCode.A);
			Engine.RunSeconds(0.1f);
		}
	}

	static float Bar() { return GameObject.Find("BossEnergyCurrent").GetComponent<Image>().fillAmount; }

	[Fact]
	public void OnLevel3TheBossComesAfterTheLastWaveAndBulletsOfItsColourBreakItIntoPieces()
	{
		var boss = Boss();
		var sounds = Sounds();
		Assert.Equal("Boinky", boss.name);
		Assert.True(ProjectReferenceClass.EnemyManagerRef.bossIsActive);
		Assert.Equal(new Vector3(0, 343, 0), GameObject.Find("BossEnergyBarHolder").transform.localPosition);
		Assert.Equal(0.945f, Bar(), 4);
		Engine.RunSeconds(1.1f);
		Assert.NotNull(GameObject.Find("RandomReturnShoot(Clone)"));
		Assert.Contains("play RandomCloudShots2 volume 1", sounds);

		ShootAtBoss(boss, false, () => boss.lives < 80);
		Assert.Equal(79, boss.lives);
		Assert.Equal(0.062f + 0.883f * 79 / 80, Bar(), 4);
		Assert.Contains("play Boss_hit volume 1", sounds);

		boss.lives = 1;
		ShootAtBoss(boss, false, () => boss == null);
		var pieces = GameObject.Find("BossPieces_Red") ?? GameObject.Find("BossPieces_Blue");
		Assert.NotNull(pieces);
		Assert.Contains("play Boss_explode volume 1", sounds);
		Assert.Equal(9999, GameObject.Find("BossEnergyBarHolder").transform.localPosition.x);
		Assert.False(ProjectReferenceClass.RandomReturnShootRef.enabled);
		Assert.False(pieces.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.Equal(6, System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "50_in_a_row(Clone)").Length);

		Engine.RunSeconds(2.05f);
		Assert.Equal(new Vector3(0, 7, -1), GameObject.Find("BlockLockDrop").transform.position);
		Engine.RunSeconds(0.2f);
		Assert.Null(GameObject.Find(pieces.name));
		Game.NoExceptions();
	}

	[Fact]
	public void TheBossChangesColourEvery3Point5SecondsAndParriesABulletOfAnotherColour()
	{
		var boss = Boss();
		var changes = new List<float>();
		var colour = BossColour(boss);
		float lowest = 9, widest = 0;
		for (int i = 0; i < 11 * 60; i++)
		{
			Engine.Step();
			if (BossColour(boss) != colour) { changes.Add(Time.time); colour = BossColour(boss); }
			lowest = Mathf.Min(lowest, boss.transform.position.y);
			widest = Mathf.Max(widest, Mathf.Abs(boss.transform.position.x));
		}
		Assert.Equal(3, changes.Count);
		for (int i = 1; i < changes.Count; i++) Assert.InRange(changes[i] - changes[i - 1], 3.5f, 3.6f);
		Assert.Equal(-2, lowest); // it slammed down
		Assert.Equal(2.85f, widest); // and moved to a side

		var sounds = Sounds();
		ShootAtBoss(boss, true, () => sounds.Contains("play Parry volume 1"));
		Assert.Equal(80, boss.lives);
		Assert.NotNull(GameObject.Find("ReturnShoot(Clone)"));
		Assert.NotNull(GameObject.Find("ReturnShotFire(Clone)"));
		Game.NoExceptions();
	}
}
