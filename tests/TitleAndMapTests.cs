using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J15 (title screen and world map) and J16 (keyboard pause) on the opening scene's title, map and menus.
public class TitleAndMapTests
{
	static bool Shown(string name) { return GameObject.Find(name) != null; }
	static string Hero() { return GameObject.Find("WorldMapProtagonist").GetComponent<WorldMapProtagonistMove>().currentLocationName; }

	/// <summary>Launch, Return on the title's first entry, and wait out the fade onto the world map.</summary>
	static void ToWorldMap()
	{
		Game.Launch();
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
	}

	static void Walk(KeyCode arrow)
	{
		Game.Key(arrow);
		Engine.RunSeconds(2);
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
		Game.Key(KeyCode.UpArrow);
		Assert.Equal(Color.yellow, GameObject.Find("Title_Quit").GetComponent<Text>().color);
		Assert.Equal(Color.white, GameObject.Find("Title_Start").GetComponent<Text>().color);
		Game.Key(KeyCode.Return);
		Assert.True(Shown("QuitAppConfirmationPannel"));
		Game.Key(KeyCode.Return);
		Assert.False(Shown("QuitAppConfirmationPannel"));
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
		Game.Key(KeyCode.DownArrow);
		Game.Key(KeyCode.Return);
		Game.Key(KeyCode.DownArrow);
		Game.Key(KeyCode.Return);
		Assert.Contains("OpenURL https://community.example/sharedfiles/filedetails/?id=0000000", Engine.Log);
		Assert.Contains("OpenURL https://survey.example/r/SURVEY_ID", Engine.Log);
		Assert.True(Shown("StartScreen"));
		Game.NoExceptions();
	}

	[Fact]
	public void WorldMapPauseResumesOpensTheSurveyAndGoesBackToTheTitle()
	{
		ToWorldMap();
		Game.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("WorldMapPause"));
		Game.Key(KeyCode.Return);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("WorldMapPause"));
		Assert.Equal("Level_Start", Hero());

		Game.Key(KeyCode.Escape);
		Game.Key(KeyCode.RightArrow);
		Game.Key(KeyCode.Return);
		Assert.Single(Engine.Log, l => l.StartsWith("OpenURL https://"));
		Game.Key(KeyCode.RightArrow);
		Game.Key(KeyCode.Return);
		Assert.True(Shown("BackToStartMenuConfirm"));
		Game.Key(KeyCode.LeftArrow);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.True(Shown("StartScreen"));
		Assert.False(Shown("WorldMapProjectPrefab16x9"));
		Assert.Equal(1, Time.timeScale);
		Game.NoExceptions();
	}
}
