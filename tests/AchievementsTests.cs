using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AchievementsTests
{
	[Fact]
	public void ANewlySetFlagPlaysMedalOnce()
	{
		Game.Launch();
		var sounds = new List<string>();
		Engine.SoundPlayed += sounds.Add;

		ProjectReferenceClass.AchievementsManagerRef.Power_up = true; // as the laser's first burst sets it
		Engine.RunFrames(1);
		Assert.Single(sounds, s => s.StartsWith("play Medal"));
		Engine.RunFrames(30);
		Assert.Single(sounds, s => s.StartsWith("play Medal"));
		Assert.Null(AchievementsManager.achievementAwarded); // the title is published on iPhone builds only
		Game.NoExceptions();
	}

	[Fact]
	public void GameCenterIsReachedOnIPhoneBuildsAndOnResumeOutsideALevel()
	{
		var game = Game.Launch().GetComponent<GameManager>();
		Game.Tap("Options_Stats");
		Engine.RunFrames(30);
		var checker = new GameObject("GameCenterCheck", typeof(CheckGameCenterUser));
		Engine.RunFrames(1);

		// This build is no iPhone and nothing hands a sign-in service to GameManager: a tap only plays the
		// button sound, and a resume skips the sign-in.
		Game.Tap("CollectionButton");
		Game.Tap("HighScoreButton");
		Engine.BroadcastMessage("OnApplicationPause", true);
		Engine.BroadcastMessage("OnApplicationPause", false);
		Assert.DoesNotContain(Engine.Log, l => l.StartsWith("GameCenter"));
		Assert.Contains(Engine.Log, l => l.EndsWith("am inceput GameCenter"));

		// An iPhone build with the service: the views show, and the first resume outside a level after a
		// pause initialises it, once.
		game.isIphone = true;
		game.gcSingleton = new GameCenterSingleton();
		Game.Tap("CollectionButton");
		Game.Tap("HighScoreButton");
		Assert.Contains("GameCenter: the achievements view would show here", Engine.Log);
		Assert.Contains("GameCenter: the leaderboard view would show here", Engine.Log);
		Engine.Log.Clear();
		var level = new GameObject("MainGameHolder");
		Engine.BroadcastMessage("OnApplicationPause", true);
		Engine.BroadcastMessage("OnApplicationPause", false);
		Assert.DoesNotContain("GameCenter: no user signed in", Engine.Log);
		Object.DestroyImmediate(level);
		Engine.BroadcastMessage("OnApplicationPause", false);
		Engine.BroadcastMessage("OnApplicationPause", false);
		Assert.Single(Engine.Log, "GameCenter: no user signed in");

		// Once the high scores are read, the achievements are read again from the service: nobody is
		// signed in, so a flag earned before comes back locked.
		var achievements = ProjectReferenceClass.AchievementsManagerRef;
		achievements.Big_boss = true;
		Engine.RunFrames(1);
		Assert.Equal("Big boss", AchievementsManager.achievementAwarded);
		game.scoreClearedOnce = true;
		ProjectReferenceClass.highScoreReadingDone = true;
		Engine.RunFrames(1);
		Assert.False(achievements.Big_boss || game.scoreClearedOnce);
		Game.NoExceptions();
	}
}
