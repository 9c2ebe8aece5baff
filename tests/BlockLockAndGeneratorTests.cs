// The block lock and the generator and super weapon, and their rules.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BlockLockAndGeneratorTests
{
	static BlockLockManager BlockLock { get { return ProjectReferenceClass.BlockLockManagerRef; } }
	static LevelGeneratorManager Generator { get { return OpeningScene.ScriptsHolder.GetComponent<LevelGeneratorManager>(); } }
	static Image Fill { get { return GameObject.Find("BlockLockIconFill").GetComponent<Image>(); } }

	/// <summary>
	/// Heights come in the order FindObjectsOfType lists the enemies. Comparing two calls pair by
	/// pair therefore assumes that the order and the count stay the same in between.
	/// </summary>
	static float[] Heights() { return Object.FindObjectsOfType<Enemy>().Select(e => e.transform.position.y).ToArray(); }

	[Fact]
	public void AfterLevelThreeTheChargedSkillFreezesEnemiesAndTheWaveClockForFiveSeconds()
	{
		var game = LevelScene.CompleteLevel(3, 0);
		Assert.Null(GameObject.Find("BlockLockIcon")); // level 3 hides the skill
		Assert.False(Generator.GeneratorBGReference.activeSelf); // and the boss level the generator
		Assert.Equal(Vector3.zero, GameObject.Find("BlocklockUnlocked").transform.localPosition);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(1.5f);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		// Back on the map, level 2 is played again (as Return on its node starts it).
		typeof(WorldMapStartLevel).GetMethod("Startlevel", BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(OpeningScene.ScriptsHolder.GetComponent<WorldMapStartLevel>(), new object[] { "Level_12" });
		Engine.RunSeconds(2);
		Assert.Equal(2, ProjectReferenceClass.currentLevel);
		// The list is taken once and checked after later events, so it has to keep collecting the
		// sounds played after this call.
		var sounds = Game.Sounds();
		var music = ProjectReferenceClass.SoundManagerRef.loopAudioSource;
		Assert.Equal("Song 2", music.clip.name);

		// With the 2 s already run, the level has run 31.5 s, which is enough for the glowing
		// icon, the cooldown sound and a full fill.
		Engine.RunSeconds(29.5f);
		Assert.True(GameObject.Find("BlockLockIcon").GetComponent<Image>().enabled); // glowing
		Assert.False(GameObject.Find("BlankButton").GetComponent<Image>().enabled);
		Assert.True(game.blockSkillBottomInfo_Ref.activeSelf);
		Assert.Contains("play Cool_down_finished volume 1", sounds);
		Assert.Equal(1f, Fill.fillAmount);

		Game.Key(KeyCode.Space);
		Assert.True(BlockLock.blockLockStarted);
		Assert.Contains("play Flash volume 1", sounds);
		Assert.Equal("Heartbeat", music.clip.name);
		Assert.NotNull(GameObject.Find("Block_Lock_Flash(Clone)"));
		Assert.NotEmpty(Heights());
		Assert.NotNull(GameObject.Find("Multi_Panic(Clone)"));
		// Heights and clock are taken as the lock starts. After 4 of its 5 seconds, every enemy
		// must be within 0.001 of its height and the wave clock unchanged.
		var heights = Heights();
		float clock = game.gameTime;
		Engine.RunSeconds(4);
		Assert.All(heights.Zip(Heights()), pair => Assert.Equal(pair.First, pair.Second, 0.001f));
		Assert.Equal(clock, game.gameTime);
		Assert.Null(GameObject.Find("Block_Lock_Flash(Clone)"));

		// At 5.5 s the lock has ended: the panic effect is gone, Song 2 plays again and the wave
		// clock has moved on.
		Engine.RunSeconds(1.5f);
		Assert.False(BlockLock.blockLockStarted);
		Assert.Null(GameObject.Find("Multi_Panic(Clone)"));
		Assert.Equal("Song 2", music.clip.name);
		Assert.True(game.gameTime > clock);
		Game.NoExceptions();
	}

	[Fact]
	public void LockedOrUnchargedSkillIgnoresSpaceAndTheChargeWaitsWhileABossIsActive()
	{
		var game = LevelScene.Start(2, 0);
		var sounds = Game.Sounds();
		Engine.RunSeconds(1);
		Assert.True(GameObject.Find("BlankButton").GetComponent<Image>().enabled);
		Assert.False(game.blockSkillBottomInfo_Ref.activeSelf);
		Game.Key(KeyCode.Space);
		Assert.False(BlockLock.blockLockStarted);

		// Once unlocked, the blank button goes, but 3 s later the fill is only 0.1, so Space is
		// still ignored.
		ProjectReferenceClass.blockLockSkillUnlocked = true;
		Engine.RunSeconds(3);
		Assert.False(GameObject.Find("BlankButton").GetComponent<Image>().enabled);
		Assert.False(GameObject.Find("BlockLockIcon").GetComponent<Image>().enabled);
		Assert.Equal(0.1f, Fill.fillAmount, 2);
		Game.Key(KeyCode.Space);
		Assert.False(BlockLock.blockLockStarted);

		// With a boss active the fill must hold its value for 2 s. No Heartbeat or Flash sound may
		// have played during the whole test.
		ProjectReferenceClass.EnemyManagerRef.bossIsActive = true;
		float fill = Fill.fillAmount;
		Engine.RunSeconds(2);
		Assert.Equal(fill, Fill.fillAmount);
		Assert.DoesNotContain(sounds, s => s.Contains("Heartbeat") || s.Contains("Flash"));
		Game.NoExceptions();
	}

	[Fact]
	public void BelowUpgradeThreeTheIconFillsOverTheLongerCooldown()
	{
		LevelScene.StartQuiet(0);
		var sounds = Game.Sounds();
		ProjectReferenceClass.blockLockSkillUnlocked = true;
		ProjectReferenceClass.CustomVariablesRef.currentBlockLockUpgrade = 0; // a 60 s cooldown
		// At 60 s for a charge, 45 s gives 45/60 = 0.75. The 16 s that follow reach 61 s, past
		// full, so the cooldown sound plays and the fill is 1.
		Engine.RunSeconds(45);
		Assert.Equal(0.75f, Fill.fillAmount, 2);
		Assert.DoesNotContain("play Cool_down_finished volume 1", sounds);
		Engine.RunSeconds(16);
		Assert.Contains("play Cool_down_finished volume 1", sounds);
		Assert.Equal(1f, Fill.fillAmount);
		Game.NoExceptions();
	}

	[Fact]
	public void CaughtOrbsFillTheGeneratorAndReturnFiresTheFinalBlowThatCompletesTheLevel()
	{
		var game = LevelScene.Start(2, 0);
		var sounds = Game.Sounds();
		Engine.RunSeconds(1);
		Assert.Equal(0.121f, Generator.GeneratorCurrentReference.GetComponent<Image>().fillAmount, 3);
		ProjectReferenceClass.levelGeneratorLife = 39; // caught earlier in the level
		var target = (GameObject)Object.Instantiate(Resources.Load("Enemies/Madly_Red"));
		target.transform.position = new Vector3(0, 3, 0);
		Assert.Equal(2, Object.FindObjectsOfType<Enemy>().Length);

		Game.Key(KeyCode.D);
		Engine.RunSeconds(2);
		// The check uses == rather than Assert.Null, because a destroyed object is still a live
		// reference and only UnityEngine.Object's overloaded == treats it as null.
		Assert.True(target == null);
		Assert.Equal(40f, ProjectReferenceClass.levelGeneratorLife);
		Assert.Equal(0.945f, Generator.GeneratorCurrentReference.GetComponent<Image>().fillAmount, 3);
		Assert.Contains("play Generator_Orb volume 1", sounds);
		Assert.Contains("play Generator_Refill volume 1", sounds);
		Assert.Contains("play PressEnter volume 1", sounds);
		Assert.True(Generator.PressEnterForSuperWeapon_Ref.activeSelf);
		Assert.Equal(0, Generator.ShowMiddleTextForSuperWeapon_Ref.GetComponent<EffectManager>().lastPlayedAnimation);

		Game.Key(KeyCode.Return);
		// Three frames are enough for the final blow to appear and clear every enemy, but the
		// Finished panel only shows after a further 1.5 s.
		Engine.RunFrames(3);
		Assert.NotNull(GameObject.Find("FinalBlow(Clone)"));
		Assert.Empty(Object.FindObjectsOfType<Enemy>());
		Assert.False(game.Finished_Ref.activeSelf);
		Engine.RunSeconds(1.5f);
		Assert.True(game.Finished_Ref.activeSelf);
		Assert.True(ProjectReferenceClass.gameOver);
		Assert.False(Generator.PressEnterForSuperWeapon_Ref.activeSelf);
		Game.NoExceptions();
	}

	[Fact]
	public void ShockwavesOfEnemiesAtTheBottomCostShieldsUntilTheGameIsOver()
	{
		LevelScene.Start(2, 0);
		var sounds = Game.Sounds();
		ProjectReferenceClass.shieldEquiped = 2;
		// There are two shields and two enemies placed low at y = -5. The first shockwave costs
		// one shield and the second ends the game, as gameOver is checked false before each spawn
		// and true after the loop.
		for (int i = 0; i < 2; i++)
		{
			Assert.False(ProjectReferenceClass.gameOver);
			var enemy = (GameObject)Object.Instantiate(Resources.Load("Enemies/Madly_Blue"));
			enemy.transform.position = new Vector3(3.15f, -5, 0);
			Engine.RunSeconds(1);
			Assert.Equal(i + 1, sounds.Count(s => s == "play Shield hit 2 volume 1"));
		}
		Assert.True(ProjectReferenceClass.gameOver);
		Assert.Contains("play Game_over_explosion volume 1", sounds);
		Game.NoExceptions();
	}
}
