// Damage and game over, and level complete, and their rules.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DamageAndEndTests
{
	static string Label(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	/// <summary>Runs frames until the coming frame is one on which the engine runs no fixed step (60 frames a second, 50 fixed steps).</summary>
	static void ToAFrameWithoutAFixedStep()
	{
		// Engine's private static fixedAccumulator is read by reflection. The loop steps while the
		// next frame's time would bring it to Time.fixedDeltaTime. Example: 0.002 + 1/60 ≈ 0.0187
		// is below 1/50 = 0.02, so the loop stops there.
		var accumulator = typeof(Engine).GetField("fixedAccumulator", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		while ((float)accumulator.GetValue(null) + Engine.frameTime * Time.timeScale >= Time.fixedDeltaTime) Engine.Step();
	}

	/// <summary>A return shot as an enemy's parry spawns it, above the player and flying down at it.</summary>
	static void ReturnShot()
	{
		// The shot is placed at the player's x and y -1.5 so that its downward flight reaches the
		// player.
		var player = GameObject.Find("Player").transform.position;
		((GameObject)Object.Instantiate(Resources.Load("ReturnShoot"))).transform.position = new Vector3(player.x, -1.5f, 0);
	}

	[Fact]
	public void AReturnShotCostsAShieldAndLosingTheLastEndsTheGameThenRightAndReturnGoToTheMap()
	{
		LevelScene.Start(2);
		var sounds = new List<string>();
		// Every sound played from here on is added to the list by the event.
		Engine.SoundPlayed += sounds.Add;

		ReturnShot();
		Engine.RunSeconds(0.5f);
		// One hit lowers the shields from 10 to 9, which hides Energy10.
		Assert.Equal(9, ProjectReferenceClass.shieldEquiped);
		Assert.True(Game.Shown("Energy9") && !Game.Shown("Energy10"));
		Assert.True(GameObject.Find("Shield_Hit").GetComponent<MeshRenderer>().enabled);
		Assert.Contains(sounds, s => s.StartsWith("play Shield hit 1"));

		// The shield count is set directly to one. The 2 s wait outlasts the invincibility that
		// the next test shows.
		ProjectReferenceClass.shieldEquiped = 1;
		Engine.RunSeconds(2);
		ReturnShot();
		Engine.RunSeconds(0.5f);
		Assert.True(ProjectReferenceClass.gameOver);
		Assert.False(ProjectReferenceClass.playerManagerRef.enabled);
		Assert.False(Game.Shown("Shield"));
		Assert.Contains(sounds, s => s.StartsWith("play Game_over_explosion"));
		Assert.True(Game.Shown("GameOverAnimation(Clone)") && GameObject.Find("protagonist").GetComponent<Animation>().IsPlaying("gameover"));
		Assert.Equal(Vector3.zero, GameObject.Find("InfoScreenGameOverHolder").transform.localPosition);
		Assert.Equal(1.5f, GameObject.Find("ButtonTryAgain").transform.localScale.x);

		// RightArrow moves the 1.5 scale highlight from Try Again to the world map button.
		Game.Key(KeyCode.RightArrow);
		Assert.Equal(1.5f, GameObject.Find("ButtonWorldMap").transform.localScale.x);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.True(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.False(Game.Shown("MainGameHolder") || Game.Shown("UI_Hud") || Game.Shown("GameOverAnimation(Clone)"));
		// Holders sit at local position zero when shown and at x 9999 when hidden, as these
		// asserts check.
		Assert.Equal(9999, GameObject.Find("InfoScreenGameOverHolder").transform.localPosition.x);
		Game.NoExceptions();
	}

	[Fact]
	public void NoSecondShieldIsLostWhileInvincibleAndReturnOnGameOverTriesTheLevelAgain()
	{
		LevelScene.Start(2);
		ReturnShot();
		Engine.RunSeconds(1);
		// This second shot lands about 1.5 s after the first hit, so invincibility keeps the
		// shields at 9.
		ReturnShot();
		Engine.RunSeconds(0.5f);
		Assert.Equal(9, ProjectReferenceClass.shieldEquiped);
		Engine.RunSeconds(1);
		// This third shot lands about 3 s after the first hit, after invincibility has ended, so
		// it takes a shield.
		ReturnShot();
		Engine.RunSeconds(0.5f);
		Assert.Equal(8, ProjectReferenceClass.shieldEquiped);

		// With zero shields the game ends without any hit.
		ProjectReferenceClass.shieldEquiped = 0;
		Engine.RunSeconds(0.5f);
		Assert.True(ProjectReferenceClass.gameOver);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.False(ProjectReferenceClass.gameOver);
		Assert.Equal(2, ProjectReferenceClass.currentLevel);
		// Trying again restores the full 10 shields.
		Assert.Equal(10, ProjectReferenceClass.shieldEquiped);
		Assert.True(Game.Shown("MainGameHolder") && Game.Shown("Shield") && ProjectReferenceClass.playerManagerRef.enabled);
		Assert.False(Game.Shown("WorldMapProjectPrefab16x9"));
		Game.NoExceptions();
	}

	[Fact]
	public void CompletingALevelWith1250PointsShowsTheScoreAnd12TokensThenReturnGoesToTheMap()
	{
		var game = LevelScene.CompleteLevel(2, 1250);
		Assert.Equal(0, game.Finished_Ref.GetComponent<EffectManager>().lastPlayedAnimation);
		Assert.False(game.Finished_Ref.activeSelf);
		Assert.True(ProjectReferenceClass.gameOver);
		Assert.Equal(Vector3.zero, GameObject.Find("InfoScreenEndProtoHolder").transform.localPosition);
		Assert.Equal("SCORE: 1250", Label("LabelScoreValue"));
		// The block lock notice stays hidden for level 2.
		Assert.Equal(9999, GameObject.Find("BlocklockUnlocked").transform.localPosition.x);

		Engine.RunSeconds(6);
		Assert.Equal("X 12", Label("LabelTokensValue"));
		// This makes sure Return is pressed on a frame with no fixed step.
		ToAFrameWithoutAFixedStep();
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.True(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.False(Game.Shown("MainGameHolder") || Game.Shown("LevelComplete"));
		Game.NoExceptions();
	}

	[Fact]
	public void LevelThreesCompleteScreenShowsBlocklockUnlockedUntilReturn()
	{
		LevelScene.CompleteLevel(3, 500);
		Assert.Equal(Vector3.zero, GameObject.Find("BlocklockUnlocked").transform.localPosition);
		Assert.Equal(9999, GameObject.Find("InfoScreenEndProtoHolder").transform.localPosition.x);
		ToAFrameWithoutAFixedStep();
		Game.Key(KeyCode.Return);
		// Return first hides the block lock notice while LevelComplete stays up.
		Engine.RunSeconds(0.2f);
		Assert.Equal(9999, GameObject.Find("BlocklockUnlocked").transform.localPosition.x);
		Assert.Equal("SCORE: 500", Label("LabelScoreValue"));
		Assert.True(Game.Shown("LevelComplete"));
		Game.NoExceptions();
	}
}
