// Starting a level in tests the way the game does, on the opening scene (with its level objects,
// example/LevelScene.cs and LevelPrefabs.cs); completing one with its LevelComplete screen.
using UnityEngine;

public static class LevelScene
{
	/// <summary>
	/// A fresh launch with the level's scene: Return on the title brings the world map in, then level
	/// `level` starts as the world map starts it (ten shields, its map node, the wave tables read,
	/// GameManager.StartGame) and runs for the given frames. `waves` stand for the level's wave table
	/// where given (rows as in CustomVariables.enemyPercentList; the first row's speed and spacing start
	/// the level, as the table's reader sets them). On level 1 the rules pages pause the game once
	/// gameTime passes 2 s (PageThroughRules pages through them).
	/// </summary>
	public static GameManager Start(int level = 1, int frames = 2, params float[][] waves)
	{
		Game.Launch();
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(1);
		ProjectReferenceClass.currentLevel = level;
		typeof(WorldMapStartLevel).GetField("currentLocationToEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.SetValue(OpeningScene.ScriptsHolder.GetComponent<WorldMapStartLevel>(), "Level_" + ((level + 2) / 3) + ((level - 1) % 3 + 1));
		ProjectReferenceClass.shieldEquiped = 10;
		OpeningScene.ScriptsHolder.GetComponent<CustomizationInterfaceManager>().ReadCustomizationXML();
		if (waves.Length > 0)
		{
			var vars = ProjectReferenceClass.CustomVariablesRef;
			vars.enemyPercentList = new System.Collections.Generic.List<float[]>(waves);
			vars.enemyspeed = waves[0][1];
			vars.timeBetweenEnemies = waves[0][2];
		}
		ProjectReferenceClass.GameManagerReference.StartGame();
		ProjectReferenceClass.playerManagerRef.ChangePlayerColor();
		Engine.RunFrames(frames);
		return ProjectReferenceClass.GameManagerReference;
	}

	/// <summary>Level 2 running for the given frames, its one wave spawning nothing.</summary>
	public static void StartQuiet(int frames)
	{
		var quiet = new float[24];
		quiet[0] = 600; quiet[1] = 0.7f; quiet[2] = 600;
		Start(2, frames, quiet);
	}

	/// <summary>Level 1's rules pages: runs on until they pause the game, then pages through them with Return.</summary>
	public static void PageThroughRules()
	{
		for (int i = 0; i < 600 && Time.timeScale != 0; i++) Engine.Step();
		Game.Key(KeyCode.Return);
		Game.Key(KeyCode.Return);
	}

	/// <summary>Level `level` with `points` on the score label, completed, until its end screen has come in.</summary>
	public static GameManager CompleteLevel(int level, int points)
	{
		var game = Start(level);
		ProjectReferenceClass.levelScore = points;
		ProjectReferenceClass.NumberComposerReference.UpdateScore(points);
		game.LevelComplete();
		Engine.RunSeconds(4.2f);
		return game;
	}

}
