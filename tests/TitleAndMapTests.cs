using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The title screen and world map, and the keyboard pause, on the opening scene's title, map and menus.
public class TitleAndMapTests
{
	/// <summary>
	/// Name of the node the world-map hero stands on, read after each walk.
	/// </summary>
	static string Hero() { return GameObject.Find("WorldMapProtagonist").GetComponent<WorldMapProtagonistMove>().currentLocationName; }

	/// <summary>Launch, Return on the title's first entry, and wait out the fade onto the world map.</summary>
	static void ToWorldMap()
	{
		Game.Launch();
		Game.Key(KeyCode.Return);
		// Two seconds lets the fade onto the map finish, so the fade animation is no longer
		// playing when the test checks it.
		Engine.RunSeconds(2);
	}

	static void Walk(KeyCode arrow)
	{
		Game.Key(arrow);
		// Each step waits two seconds so the hero has finished moving before its node is read.
		Engine.RunSeconds(2);
	}

	[Fact]
	public void ReturnOnTheTitleShowsTheMapAndReturnOnAnUnlockedNodeStartsItsLevel()
	{
		ToWorldMap();
		Assert.False(Game.Shown("StartScreen"));
		Assert.True(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.False(GameObject.Find("FadeInOutAnimation").GetComponent<Animation>().isPlaying);

		Walk(KeyCode.RightArrow);
		Assert.Equal("Level_11", Hero());
		// The hero rests 0.355 units above its node's centre.
		Assert.Equal(GameObject.Find("Level_11").transform.position + new Vector3(0, 0.355f, 0), GameObject.Find("WorldMapProtagonist").transform.position);
		Game.Key(KeyCode.Return);
		// Return only starts the fade; the level is loaded and its song playing 1.5 s later.
		Assert.True(GameObject.Find("FadeInOutAnimation").GetComponent<Animation>().isPlaying);
		Engine.RunSeconds(1.5f);
		Assert.Equal(1, ProjectReferenceClass.currentLevel);
		Assert.NotNull(GameObject.Find("MainGameHolder/BgHolder/Bg1"));
		Assert.False(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.Equal("Song 2", ProjectReferenceClass.SoundManagerRef.loopAudioSource.clip.name);
		Assert.True(ProjectReferenceClass.GameManagerReference.UI_Hud_Ref.activeSelf);
		Game.NoExceptions();
	}

	[Fact]
	public void ArrowsWalkTheHeroToUnlockedNodesOnly()
	{
		ToWorldMap();
		Assert.Equal("Level_Start", Hero());
		Assert.Equal("LevelLocked", GameObject.Find("Level_12").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(Color.red, GameObject.Find("BossLevel3").GetComponent<ParticleSystem>().startColor);

		Walk(KeyCode.RightArrow);
		Assert.Equal("Level_11", Hero());
		// Level_12 is still locked, so neither a second Right nor a Left moves the hero off
		// Level_11.
		Walk(KeyCode.RightArrow);
		Assert.Equal("Level_11", Hero());
		Walk(KeyCode.LeftArrow);
		Assert.Equal("Level_11", Hero());
		Game.NoExceptions();
	}

	[Fact]
	public void TitleQuitEntryAsksFirstAndQuitsOnlyOnConfirm()
	{
		Game.Launch();
		// Up from Start selects Quit. The selected entry is yellow and the rest are white.
		Game.Key(KeyCode.UpArrow);
		Assert.Equal(Color.yellow, GameObject.Find("Title_Quit").GetComponent<Text>().color);
		Assert.Equal(Color.white, GameObject.Find("Title_Start").GetComponent<Text>().color);
		Game.Key(KeyCode.Return);
		Assert.True(Game.Shown("QuitAppConfirmationPannel"));
		// Return on the panel's default entry closes it without quitting. Only Right, then Return,
		// quits.
		Game.Key(KeyCode.Return);
		Assert.False(Game.Shown("QuitAppConfirmationPannel"));
		Assert.False(Engine.quitRequested);

		Game.Key(KeyCode.Return);
		Game.Key(KeyCode.RightArrow);
		Assert.False(Engine.quitRequested);
		Game.Key(KeyCode.Return);
		Assert.True(Engine.quitRequested);
		Game.NoExceptions();
	}

	[Fact]
	public void TitleLinkEntriesOpenTheirAddresses()
	{
		Game.Launch();
		// Each Down then Return opens the next link entry, and the title stays shown throughout.
		Game.Key(KeyCode.DownArrow);
		Game.Key(KeyCode.Return);
		Game.Key(KeyCode.DownArrow);
		Game.Key(KeyCode.Return);
		Assert.Contains("OpenURL https://community.example/sharedfiles/filedetails/?id=0000000", Engine.Log);
		Assert.Contains("OpenURL https://survey.example/r/SURVEY_ID", Engine.Log);
		Assert.True(Game.Shown("StartScreen"));
		Game.NoExceptions();
	}

	[Fact]
	public void WorldMapPauseResumesOpensTheSurveyAndGoesBackToTheTitle()
	{
		ToWorldMap();
		Game.Key(KeyCode.Escape);
		// The map pause stops time at scale 0, and Return on its first entry resumes at 1.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shown("WorldMapPause"));
		Game.Key(KeyCode.Return);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Shown("WorldMapPause"));
		Assert.Equal("Level_Start", Hero());

		Game.Key(KeyCode.Escape);
		Game.Key(KeyCode.RightArrow);
		Game.Key(KeyCode.Return);
		// Right then Return opens the survey exactly once.
		Assert.Single(Engine.Log, l => l.StartsWith("OpenURL https://"));
		Game.Key(KeyCode.RightArrow);
		Game.Key(KeyCode.Return);
		Assert.True(Game.Shown("BackToStartMenuConfirm"));
		// Left selects the confirming entry. After the fade the title is back and time runs at
		// scale 1.
		Game.Key(KeyCode.LeftArrow);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.True(Game.Shown("StartScreen"));
		Assert.False(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.Equal(1, Time.timeScale);
		Game.NoExceptions();
	}

	[Fact]
	public void EscapePausesTheLevelFirstWithTheRulesThenWithThePausePanel()
	{
		LevelScene.Start(2);
		// An early Escape does nothing. After 1.5 s, Escape shows the rules pages before any pause
		// panel.
		Game.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Engine.RunSeconds(1.5f);
		Game.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shown("Rules1"));
		Assert.False(Game.Shown("LevelPause"));
		Game.Key(KeyCode.Return);
		Assert.True(Game.Shown("Rules2"));
		Game.Key(KeyCode.Return);
		Assert.False(Game.Shown("Rules2"));
		Assert.Equal(1, Time.timeScale);

		// Once the rules are seen, Escape opens the pause panel, and gameTime stands still while
		// it is open.
		Game.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Game.Shown("LevelPause"));
		Assert.Equal(Color.yellow, GameObject.Find("Pause_Resume").GetComponent<Text>().color);
		float gameTime = ProjectReferenceClass.GameManagerReference.gameTime;
		Engine.RunSeconds(1);
		Assert.Equal(gameTime, ProjectReferenceClass.GameManagerReference.gameTime);
		Game.Key(KeyCode.Return);
		Assert.Equal(1, Time.timeScale);
		Engine.RunSeconds(0.1f);
		Assert.True(ProjectReferenceClass.GameManagerReference.gameTime > gameTime);
		Game.NoExceptions();
	}

	/// <summary>Level 2 running past its fade-in, its rules pages seen once, then paused on the pause panel.</summary>
	static void PausedLevel()
	{
		LevelScene.Start(2);
		Engine.RunSeconds(1.5f);
		// Escape and two Returns go through the rules, then Escape opens the pause panel.
		foreach (var key in new[] { KeyCode.Escape, KeyCode.Return, KeyCode.Return, KeyCode.Escape }) Game.Key(key);
		Assert.True(Game.Shown("LevelPause"));
	}

	[Fact]
	public void BackToWorldMapConfirmationLeavesTheLevel()
	{
		PausedLevel();
		Game.Key(KeyCode.RightArrow);
		Game.Key(KeyCode.Return);
		Assert.True(Game.Shown("BackToWorldMapConfirm"));
		Assert.False(Game.Shown("LevelPause"));
		// Return on the confirmation's default entry cancels and goes back to the pause panel.
		Game.Key(KeyCode.Return);
		Assert.False(Game.Shown("BackToWorldMapConfirm"));
		Assert.True(Game.Shown("MainGameHolder"));
		Assert.True(Game.Shown("LevelPause"));

		Game.Key(KeyCode.RightArrow);
		Game.Key(KeyCode.Return);
		// Left then Return confirms. The level and HUD go, the map plays Main Theme, and Level_12
		// stays locked.
		Game.Key(KeyCode.LeftArrow);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(1.5f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Game.Shown("MainGameHolder"));
		Assert.False(ProjectReferenceClass.GameManagerReference.UI_Hud_Ref.activeSelf);
		Assert.True(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.Equal("Main Theme", ProjectReferenceClass.SoundManagerRef.loopAudioSource.clip.name);
		Assert.Equal("LevelLocked", GameObject.Find("Level_12").GetComponent<Renderer>().material.mainTexture.name);
		Game.NoExceptions();
	}

	[Fact]
	public void PauseEntriesOpenTheSurveyAndGoBackToTheStartMenu()
	{
		PausedLevel();
		// From Resume, Up then Return opens the survey once.
		Game.Key(KeyCode.UpArrow);
		Game.Key(KeyCode.Return);
		Assert.Single(Engine.Log, l => l.StartsWith("OpenURL https://"));

		Game.Key(KeyCode.LeftArrow);
		Game.Key(KeyCode.Return);
		Assert.True(Game.Shown("BackToStartMenuConfirm"));
		Game.Key(KeyCode.LeftArrow);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(1.5f);
		Assert.False(Game.Shown("MainGameHolder"));
		Assert.True(Game.Shown("StartScreen"));
		Assert.True(Game.Shown("Title_Start"));
		Game.NoExceptions();
	}

	[Fact]
	public void ReturningFromAClearedLevelUnlocksTheNextNodeAndPlacesThePerfectPlayCoin()
	{
		// Level 2 cleared with 200 points (its bonus target is 160) and its generator full (40 orbs caught).
		LevelScene.CompleteLevel(2, 200);
		ProjectReferenceClass.levelGeneratorLife = 40;
		// Three seconds pass on the cleared level, then Return and a two-second fade lead back to
		// the map.
		Engine.RunSeconds(3);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.True(Game.Shown("WorldMapProjectPrefab16x9"));
		Assert.Equal("LevelUnlocked", GameObject.Find("Level_12").GetComponent<Renderer>().material.mainTexture.name);
		// Clearing level 2 unlocks Level_12 and makes Level_13 current. The boss marker turns from
		// red to green.
		Assert.Equal("CurrentLevel", GameObject.Find("Level_13").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal(Color.green, GameObject.Find("BossLevel3").GetComponent<ParticleSystem>().startColor);
		var coin = GameObject.Find("Level_12_PerfectPlayCoint");
		// The perfect-play coin sits 0.47 above its node, higher than the hero's 0.355.
		Assert.Equal(GameObject.Find("Level_12").transform.position + new Vector3(0, 0.47f, 0), coin.transform.position);

		// Three Rights and an Up reach Level_13 now that Level_12 is open.
		foreach (var step in new[] { KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.UpArrow }) Walk(step);
		Assert.Equal("Level_13", Hero());
		Game.NoExceptions();
	}
}
