// The enemies and their hit rules.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	static EnemyManager Enemies { get { return ProjectReferenceClass.EnemyManagerRef; } }
	static CustomVariables Vars { get { return ProjectReferenceClass.CustomVariablesRef; } }

	/// <summary>
	/// Level 4 with one wave spawning only `kind` (its index among a wave row's kinds: 0 Madly_Red, 3 Multi,
	/// 5 Zombie_Red, 15 Flippy, 16 Stony, 17 Blinky, 18 DoubleStony, 19 4in1) every `spacing` s; the first one.
	/// </summary>
	static GameObject Level(int kind, float spacing = 600, float speed = 0.7f)
	{
		var row = new float[24];
		// Spacing is the spawn interval; the default of 600 s leaves a single enemy for the length
		// of a test.
		row[0] = 600; row[1] = speed; row[2] = spacing; row[3 + kind] = 100;
		LevelScene.Start(4, 0, row);
		Engine.RunFrames(3);
		return Object.FindObjectOfType<Enemy>().gameObject;
	}

	/// <summary>A bullet of that colour fired from below the enemy, and the frames it needs to arrive.</summary>
	static GameObject Shoot(string colour, GameObject enemy)
	{
		var bullet = (GameObject)Object.Instantiate(Resources.Load(colour + "Bullet"));
		// The bullet starts 1.2 units below the collider's centre, and ten frames let it reach the
		// enemy.
		bullet.transform.position = enemy.GetComponent<Collider>().bounds.center - new Vector3(0, 1.2f, 0);
		Engine.RunFrames(10);
		return bullet;
	}

	/// <summary>
	/// First throws if the name contains none of the three colours.
	/// </summary>
	static string Colour(GameObject enemy) { return new[] { "Red", "Blue", "Purple" }.First(c => enemy.name.Contains(c)); }

	[Fact]
	public void ARedBulletKillsTheRedMadlyComingDown()
	{
		Level(0, 1);
		GameObject madly = null; // the first in the cannon's column, between lanes 4 and 5
		// Each failed check steps one frame, for at most 900 frames.
		for (int i = 0; i < 900 && madly == null; i++, Engine.Step())
			madly = Object.FindObjectsOfType<EnemyMadly>().Select(m => m.gameObject).FirstOrDefault(m => Mathf.Abs(m.transform.position.x) < 0.5f);
		float y = madly.transform.position.y;
		Engine.RunFrames(6);
		// Six frames at 60 frames a second is 0.1 s, so at speed 0.7 the Madly drops 0.07.
		Assert.Equal(y - 0.7f * 0.1f, madly.transform.position.y, 3);
		var sounds = Game.Sounds();

		Game.Key(KeyCode.D);
		Engine.RunSeconds(1.5f);
		Assert.True(madly == null && !Game.Shown("RedBullet(Clone)"));
		Assert.Equal(1, Enemies.enemiesKilled);
		Assert.Contains(Object.FindObjectsOfType<GameObject>(), g => g.name.EndsWith("_in_a_row(Clone)"));
		Assert.True(Game.Shown("Generator_Orb(Clone)"));
		Assert.Contains("play Madly hit volume 1", sounds);
		Game.NoExceptions();
	}

	[Fact]
	public void AWrongColourIsParried()
	{
		var madly = Level(0);
		// A chain of 3 is set so that the parry's reset to -1 is visible.
		ScoreManager.chain = 3;
		var sounds = Game.Sounds();
		var bullet = Shoot("Blue", madly);
		// The parried bullet is destroyed while the Madly survives.
		Assert.True(bullet == null && madly != null);
		Assert.True(Game.Shown("ReturnShoot(Clone)") && Game.Shown("ReturnShotFire(Clone)"));
		Assert.Equal(-1, ScoreManager.chain);
		Assert.Contains("play Parry volume 1", sounds);
		Game.NoExceptions();
	}

	[Fact]
	public void ZombiesAndMultisLoseALifeAHitAndAMultiTakesANewColour()
	{
		var zombie = Level(5);
		Shoot("Red", zombie);
		// The first hit leaves the zombie alive with a Zombie_Hit child attached.
		Assert.True(zombie != null && zombie.transform.Find("Zombie_Hit(Clone)") != null);
		Shoot("Red", zombie);
		Assert.True(zombie == null);
		Assert.Equal(1, Enemies.zombieKilled);

		var multi = Level(3);
		string first = Colour(multi);
		Shoot(first, multi);
		Assert.True(multi != null);
		Assert.NotEqual(first, Colour(multi));
		// The tint shows the new colour; this check treats any colour other than red as blue.
		Assert.Equal(Colour(multi) == "Red" ? Color.red : Color.blue, multi.GetComponentInChildren<SkinnedMeshRenderer>().material.GetColor("_ColorTint"));
		// The first colour no longer matches the Multi, so this shot is parried.
		Shoot(first, multi);
		Assert.True(multi != null && Game.Shown("ReturnShoot(Clone)"));
		Shoot(Colour(multi), multi);
		Assert.True(multi == null);
		Assert.Equal(1, Enemies.multiKilled);
		Game.NoExceptions();
	}

	[Fact]
	public void AStonyDiesOnlyAfterStonyHits()
	{
		var stony = Level(16);
		// StonyHits - 1 matching hits leave the Stony alive.
		for (int i = 1; i < Vars.StonyHits; i++) Shoot(Colour(stony), stony);
		Assert.True(stony != null);
		Shoot(Colour(stony), stony);
		Assert.True(stony == null);
		Game.NoExceptions();
	}

	[Fact]
	public void ADoubleStonyDiesOnlyWhenCalmAndPunishesWhenAngry()
	{
		var stony = Level(18);
		var face = stony.GetComponent<Renderer>().material;
		// The loop waits up to 200 frames for the face texture to be set.
		for (int i = 0; i < 200 && face.mainTexture == null; i++) Engine.Step();
		Assert.Equal("DoubleStonyPunish", face.mainTexture.name);
		Assert.False(stony.transform.GetChild(0).gameObject.activeSelf);

		ProjectReferenceClass.happyfaceEquiped = 1;
		Shoot("Red", stony);
		// A hit while happyfaceEquiped is 1 takes it to 0 and does not start punish mode.
		Assert.True(ProjectReferenceClass.happyfaceEquiped == 0 && !ProjectReferenceClass.startPunishMode);
		Shoot("Blue", stony);
		// With no happy face left, the next hit starts punish mode and returns a shot.
		Assert.True(ProjectReferenceClass.startPunishMode && stony != null && Game.Shown("ReturnShoot(Clone)"));

		// The loop waits until the face returns to the calm DoubleStony texture, the only state in
		// which the Purple hit kills it.
		for (int i = 0; i < 200 && face.mainTexture.name != "DoubleStony"; i++) Engine.Step();
		Assert.True(stony.transform.GetChild(0).gameObject.activeSelf);
		Shoot("Purple", stony);
		Assert.True(stony == null);
		Game.NoExceptions();
	}

	[Fact]
	public void ABlinkyCannotBeHitWhileHidden()
	{
		var blinky = Level(17);
		Engine.RunSeconds(Vars.BlinkyInvisibleTime);
		Assert.False(blinky.GetComponent<Renderer>().enabled || blinky.GetComponent<Collider>().enabled);
		Assert.False(blinky.transform.GetChild(0).gameObject.activeSelf);
		// A non-null bullet means it passed through the hidden Blinky without hitting it.
		Assert.True(Shoot(Colour(blinky), blinky) != null && blinky != null);

		for (int i = 0; i < 300 && !blinky.GetComponent<Renderer>().enabled; i++) Engine.Step();
		Shoot(Colour(blinky), blinky);
		Assert.True(blinky == null);
		Game.NoExceptions();
	}

	[Fact]
	public void ABlinkyStaysHiddenThroughABlockLockAndForItsWholeHiddenTime()
	{
		var body = Level(17).GetComponent<Renderer>();
		// The loop steps until the Blinky hides.
		for (int i = 0; i < 300 && body.enabled; i++) Engine.Step();
		ProjectReferenceClass.BlockLockManagerRef.blockLockStarted = true;
		// A block lock lasting BlinkyVisibleTimeMax keeps the Blinky hidden.
		Engine.RunSeconds(Vars.BlinkyVisibleTimeMax);
		Assert.False(body.enabled);

		ProjectReferenceClass.BlockLockManagerRef.blockLockStarted = false;
		int frames = 0;
		for (; frames < 600 && !body.enabled; frames++) Engine.Step();
		// The hidden time is measured in frames, with one extra frame allowed over
		// BlinkyVisibleTimeMax.
		Assert.InRange(frames * Engine.frameTime, Vars.BlinkyVisibleTimeMin, Vars.BlinkyVisibleTimeMax + Engine.frameTime);
		Game.NoExceptions();
	}

	[Fact]
	public void AFlippyChangesColourOnItsTimer()
	{
		var flippy = Level(15);
		var seen = new HashSet<string>();
		Engine.RunSeconds(Vars.FlippyChangeTime); // the first change may keep its spawn colour
		for (int i = 0; i < 3; i++)
		{
			string colour = Colour(flippy);
			Engine.RunSeconds(Vars.FlippyChangeTime);
			Assert.NotEqual(colour, Colour(flippy));
			Assert.Equal("Flippy" + Colour(flippy) + "Body", flippy.GetComponent<Renderer>().material.mainTexture.name);
			seen.Add(Colour(flippy));
		}
		// Each of the three changes differs from the last, and together they must cover every
		// colour.
		Assert.Equal(Vars.FlippyNumberOfColors, seen.Count);
		Shoot(Colour(flippy), flippy);
		Assert.True(flippy == null);
		Game.NoExceptions();
	}

	[Fact]
	public void A4in1BreaksIntoFourMinis()
	{
		var big = Level(19);
		Shoot(Colour(big), big);
		Assert.False(big.transform.Find("4in1").gameObject.activeSelf);
		Assert.True(big.transform.Find("Re4in1Break").gameObject.activeSelf);
		Engine.RunSeconds(1);
		Assert.True(big == null);
		var minis = Object.FindObjectsOfType<Enemy4in1>().Select(e => e.gameObject).ToArray();
		// One kill makes four Enemy4in1 minis with coloured names.
		Assert.Equal(4, minis.Length);
		Assert.All(minis, m => Assert.Matches("^Mini4in1_(Red|Blue|Purple)\\(Clone\\)$", m.name));
		Assert.False(Game.Shown("ReturnShoot(Clone)"));

		Shoot(Colour(minis[3]), minis[3]); // the lower right quarter
		Assert.True(minis[3] == null && minis[1] != null);
		// The count of 2 is the big 4in1 and the one mini.
		Assert.Equal(2, Enemies.enemiesKilled);
		Game.NoExceptions();
	}

	[Fact]
	public void EnemiesStandStillInABlockLockAndMakeAShockwaveAtTheBottom()
	{
		// At speed 3 the Madly reaches the bottom within the test.
		var madly = Level(0, 600, 3);
		var cannon = GameObject.Find("PlayerHolder").transform; // out of the enemy's way
		// The cannon moves 2 units to the side away from the enemy, so that the enemy is not shot.
		cannon.position = new Vector3(madly.transform.position.x < 0 ? 2 : -2, cannon.position.y, 0);
		var blockLock = ProjectReferenceClass.BlockLockManagerRef;
		blockLock.blockLockStarted = true;
		float y = madly.transform.position.y;
		Engine.RunSeconds(1);
		Assert.Equal(y, madly.transform.position.y, 3);
		Assert.True(madly.transform.Find("Madly_Panic(Clone)") != null);
		var model = madly.GetComponentInChildren<Animation>();
		Assert.True(model.IsPlaying("panic"));

		blockLock.blockLockStarted = false;
		Engine.RunSeconds(1.5f); // the blink's end event plays it again
		Assert.True(model.IsPlaying("blink"));
		Engine.RunSeconds(3);
		Assert.True(madly == null);
		// The Madly left at the bottom, below y -5.2, without being killed, so enemiesKilled stays
		// 0.
		Assert.True(GameObject.Find("Shockwave(Clone)").transform.position.y < -5.2f);
		Assert.Equal(0, Enemies.enemiesKilled);
		Game.NoExceptions();
	}
}
