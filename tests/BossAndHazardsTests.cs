// The boss and the hazards (smoke, wind, the cannon), and their rules.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BossAndHazardsTests
{

	/// <summary>Level 3 run on until its boss has entered the stage (its waves end at 2 s).</summary>
	static NewBossBoinkyManager Boss()
	{
		LevelScene.Start(3);
		Engine.RunSeconds(9);
		return Object.FindObjectOfType<NewBossBoinkyManager>();
	}

	/// <summary>
	/// The colour is compared with exact Color constants, so only pure red, green or blue match;
	/// any colour other than red and green takes the blue branch in ShootAtBoss.
	/// </summary>
	static Color BossColour(NewBossBoinkyManager boss) { return boss.transform.Find("Boinky").GetComponent<Renderer>().material.color; }

	/// <summary>
	/// While the boss is above the player, fires the red (D) or blue (A) bullet its colour shows, or
	/// the other one when `wrong`, until `until` holds.
	/// </summary>
	static void ShootAtBoss(NewBossBoinkyManager boss, bool wrong, System.Func<bool> until)
	{
		// The cap of 300 passes of 0.1 s bounds a call to 30 s of game time. The condition is
		// checked before each pass, so if it already holds, nothing is fired.
		for (int i = 0; i < 300 && !until(); i++)
		{
			var colour = BossColour(boss);
			// A shot is queued only while the boss is within 0.5 units of x 0 and not green; on
			// other passes time still runs on.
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
		var sounds = Game.Sounds();
		Assert.Equal("Boinky", boss.name);
		Assert.True(ProjectReferenceClass.EnemyManagerRef.bossIsActive);
		Assert.Equal(new Vector3(0, 343, 0), GameObject.Find("BossEnergyBarHolder").transform.localPosition);
		// A full bar at 80 of 80 lives is 0.062 + 0.883 = 0.945.
		Assert.Equal(0.945f, Bar(), 4);
		Engine.RunSeconds(1.1f);
		Assert.NotNull(GameObject.Find("RandomReturnShoot(Clone)"));
		Assert.Contains("play RandomCloudShots2 volume 1", sounds);

		// The loop stops on the first hit that lowers the lives, so exactly one life is taken.
		ShootAtBoss(boss, false, () => boss.lives < 80);
		Assert.Equal(79, boss.lives);
		// Traced: 0.883 × 79 / 80 ≈ 0.87196, and adding 0.062 gives about 0.93396.
		Assert.Equal(0.062f + 0.883f * 79 / 80, Bar(), 4);
		Assert.Contains("play Boss_hit volume 1", sounds);

		// With one life left, the next matching hit destroys the boss. The `boss == null` test
		// then holds through Unity's overloaded equality for destroyed objects.
		boss.lives = 1;
		ShootAtBoss(boss, false, () => boss == null);
		// The pieces carry the colour of the final hit, and the boss may be red or blue then, so
		// either name is looked up.
		var pieces = GameObject.Find("BossPieces_Red") ?? GameObject.Find("BossPieces_Blue");
		Assert.NotNull(pieces);
		Assert.Contains("play Boss_explode volume 1", sounds);
		Assert.Equal(9999, GameObject.Find("BossEnergyBarHolder").transform.localPosition.x);
		Assert.False(ProjectReferenceClass.RandomReturnShootRef.enabled);
		Assert.False(pieces.GetComponentInChildren<SkinnedMeshRenderer>().enabled);
		Assert.Equal(6, System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "50_in_a_row(Clone)").Length);

		// After the boss breaks, 2.05 s passes before the block lock drop is at (0, 7, -1), and a
		// further 0.2 s before the pieces are gone.
		Engine.RunSeconds(2.05f);
		Assert.Equal(new Vector3(0, 7, -1), GameObject.Find("BlockLockDrop").transform.position);
		Engine.RunSeconds(0.2f);
		Assert.Null(GameObject.Find(pieces.name));
		// With the boss gone the level completes: Finished, then the LevelComplete screen unlocks the block lock.
		Assert.True(ProjectReferenceClass.gameOver && Game.Shown("Finished"));
		// The LevelComplete screen appears 4.2 s after Finished.
		Engine.RunSeconds(4.2f);
		Assert.True(Game.Shown("LevelComplete"));
		Assert.Equal(Vector3.zero, GameObject.Find("BlocklockUnlocked").transform.localPosition);
		Assert.True(ProjectReferenceClass.blockLockSkillUnlocked);
		Game.NoExceptions();
	}

	[Fact]
	public void TheBossChangesColourEvery3Point5SecondsAndParriesABulletOfAnotherColour()
	{
		var boss = Boss();
		var changes = new List<float>();
		var colour = BossColour(boss);
		// The starting values 9 and 0 are beaten by the boss's first position, so both end up
		// holding true extremes.
		float lowest = 9, widest = 0;
		// 660 frames at 60 frames a second is 11 s, which leaves room for three changes 3.5 s
		// apart.
		for (int i = 0; i < 11 * 60; i++)
		{
			Engine.Step();
			// Time.time is recorded on each frame whose colour differs from the last one seen.
			if (BossColour(boss) != colour) { changes.Add(Time.time); colour = BossColour(boss); }
			lowest = Mathf.Min(lowest, boss.transform.position.y);
			widest = Mathf.Max(widest, Mathf.Abs(boss.transform.position.x));
		}
		Assert.Equal(3, changes.Count);
		// The upper bound of 3.6 s leaves 0.1 s for the change to land on a frame boundary.
		for (int i = 1; i < changes.Count; i++) Assert.InRange(changes[i] - changes[i - 1], 3.5f, 3.6f);
		Assert.Equal(-2, lowest); // it slammed down
		Assert.Equal(2.85f, widest); // and moved to a side

		var sounds = Game.Sounds();
		// The list from Game.Sounds is read again on each pass, so the loop ends once a Parry
		// entry is logged.
		ShootAtBoss(boss, true, () => sounds.Contains("play Parry volume 1"));
		// A parried bullet costs the boss no life, so it still has all 80.
		Assert.Equal(80, boss.lives);
		Assert.NotNull(GameObject.Find("ReturnShoot(Clone)"));
		Assert.NotNull(GameObject.Find("ReturnShotFire(Clone)"));
		Game.NoExceptions();
	}

	/// <summary>Level 4 with one long wave that spawns `kind` (-1: nothing; 0 Madly_Red, 20 CannonMadly) once.</summary>
	static void Level(int kind = -1, float speed = 0.7f)
	{
		// The 24 entries are three leading values and 21 kinds at indices 3 to 23, so kind 20
		// writes the last entry.
		var row = new float[24];
		row[0] = row[2] = 600; row[1] = speed;
		// A kind of -1 leaves every kind entry at zero, so the wave spawns nothing.
		if (kind >= 0) row[3 + kind] = 100;
		LevelScene.Start(4, 0, row);
		// Three frames let the scene start, so that callers find the spawned enemy.
		Engine.RunFrames(3);
	}

	/// <summary>The times at which `path` is loaded during the given seconds.</summary>
	static List<float> Loads(string path, float seconds)
	{
		var times = new List<float>();
		System.Action<string> loaded = p => { if (p == path) times.Add(Time.time); };
		// The handler is attached only for this run and removed afterwards, so later runs do not
		// add to the list.
		Engine.AssetLoaded += loaded;
		Engine.RunSeconds(seconds);
		Engine.AssetLoaded -= loaded;
		return times;
	}

	/// <summary>The smoke Smokes/&lt;type&gt;_Smoke (its clouds above the screen), spawned as EnemyManager.GenerateSmoke spawns it.</summary>
	static GameObject Smoke(string type)
	{
		// Instantiate returns an Object, so the cast is needed to get the GameObject.
		return (GameObject)Object.Instantiate(Resources.Load("Smokes/" + type + "_Smoke"));
	}

	[Fact]
	public void AThunderSmokeBringsItsCloudsInAndReturnShotsFallOneASecond()
	{
		Level();
		var sounds = Game.Sounds();
		var clouds = Smoke("Thunder");
		// 2.5 s plus the 3 s below is 5.5 s, long enough for five shots 1 s apart.
		var shots = Loads("RandomReturnShootClouds", 2.5f);
		Assert.Contains("play thunder volume 1", sounds);
		Assert.Equal(5, clouds.transform.position.y, 1); // half way in
		Assert.InRange(GameObject.Find("RandomReturnShootClouds(Clone)").transform.position.y, 0, 4.5f); // falling from y 5
		shots.AddRange(Loads("RandomReturnShootClouds", 3));
		// The clouds move from y 5 at 2.5 s to zero by 5.5 s.
		Assert.Equal(Vector3.zero, clouds.transform.position);
		Assert.Equal(5, shots.Count);
		for (int i = 1; i < shots.Count; i++) Assert.InRange(shots[i] - shots[i - 1], 1, 1.05f);
		Game.NoExceptions();
	}

	[Fact]
	public void ASimpleSmokeFiresNoShotsAndASuparSmokeOneEveryThreeSeconds()
	{
		Level();
		Smoke("Simple");
		Assert.Empty(Loads("RandomReturnShootClouds", 7));
		// Calling Level again restarts the scene, so the Supar count does not include anything
		// left over from the Simple smoke.
		Level();
		Smoke("Supar");
		// A period of 3 s allows two shots inside 7 s.
		Assert.Equal(2, Loads("RandomReturnShootClouds", 7).Count);
		Game.NoExceptions();
	}

	[Fact]
	public void WindMovesEnemiesUpForFourSeconds()
	{
		Level(0);
		var enemy = Object.FindObjectOfType<Enemy>().transform;
		var game = ProjectReferenceClass.GameManagerReference;
		// A fresh object named "Tornado" carrying TempTornadoScript starts the wind.
		new GameObject("Tornado", typeof(TempTornadoScript));
		float y = enemy.position.y, time = game.gameTime;
		Engine.RunSeconds(3.9f);
		Assert.True(ProjectReferenceClass.windInProgress);
		// The enemy rises 3.9 units in 3.9 s, that is 1 unit a second.
		Assert.Equal(y + 3.9f, enemy.position.y, 1);
		Assert.Equal(time, game.gameTime, 2); // the wave clock waits
		Engine.RunSeconds(0.2f);
		Assert.False(ProjectReferenceClass.windInProgress);
		Assert.Null(GameObject.Find("Tornado"));
		y = enemy.position.y;
		Engine.RunSeconds(1);
		// Once the wind is over, the enemy falls again at the wave speed of 0.7 units a second.
		Assert.Equal(y - 0.7f, enemy.position.y, 1);
		Game.NoExceptions();
	}

	[Fact]
	public void ACannonMadlyFiresDownEveryThreeSecondsButNotDuringABlockLockOrWind()
	{
		// At speed 0.05 the CannonMadly stays on screen for the whole test.
		Level(20, 0.05f);
		var shots = Loads("ReturnShoot", 7.1f);
		Assert.Equal(3, shots.Count);
		// Three shots in 7.1 s are spaced 3 s apart.
		for (int i = 1; i < shots.Count; i++) Assert.Equal(3, shots[i] - shots[i - 1], 1);
		Assert.NotNull(GameObject.Find("ReturnShoot(Clone)").GetComponent<ReturnShoot>());

		ProjectReferenceClass.BlockLockManagerRef.blockLockStarted = true;
		// A 4 s window is longer than the 3 s period, so at least one shot would load if the block
		// lock did not stop them.
		Assert.Empty(Loads("ReturnShoot", 4));
		ProjectReferenceClass.BlockLockManagerRef.blockLockStarted = false;
		new GameObject("Tornado", typeof(TempTornadoScript));
		// The 3.9 s window stays inside the wind's four seconds.
		Assert.Empty(Loads("ReturnShoot", 3.9f));
		Game.NoExceptions();
	}
}
