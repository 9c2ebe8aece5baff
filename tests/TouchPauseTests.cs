// The touch pause: the PauseButton, the Pause screen (PauseManager) and its popups, leaving the level
// from it, and a tutorial's Close.
using System;
using UnityEngine;
using Xunit;

public class TouchPauseTests
{
	static GameManager Manager { get { return ProjectReferenceClass.GameManagerReference; } }
	/// <summary>
	/// The clone is looked up by name on each read, so this returns null once the Pause screen is
	/// removed, which is how the tests check that it closed.
	/// </summary>
	static GameObject Pause { get { return GameObject.Find("Pause(Clone)"); } }

	/// <summary>
	/// Each test, or each loop pass, starts a fresh level 2 and works with the GameManager it
	/// returns.
	/// </summary>
	static GameManager Level() { return LevelScene.Start(2); }

	/// <summary>A touch down and up on the button's collider (names with a '/' or shared by a menu root included).</summary>
	static void Touch(GameObject button)
	{
		// The touch aims at the centre of the collider's bounds projected to the screen, not at
		// the transform's position.
		Vector2 p = Camera.main.WorldToScreenPoint(button.GetComponent<Collider>().bounds.center);
		Input.QueueTouches(new Touch { position = p, phase = TouchPhase.Began });
		Input.QueueTouches(new Touch { position = p, phase = TouchPhase.Ended });
		// The down and up touches are queued together, and two frames run so that the release is
		// handled before the caller checks anything.
		Engine.RunFrames(2);
	}

	static GameObject Button(GameObject screen, string name)
	{
		// The search covers only colliders under the given screen. Array.Find returns null when no
		// name matches, so a missing button throws a NullReferenceException.
		return Array.Find(screen.GetComponentsInChildren<Collider>(), c => c.name == name).gameObject;
	}

	static void OpenPause()
	{
		Touch(GameObject.Find("PauseButton"));
		// One more frame runs after the touch before callers look for the Pause clone.
		Engine.RunFrames(1);
	}

	/// <summary>
	/// A button counts as shown only if both its collider and its renderer are enabled.
	/// </summary>
	static bool Shows(GameObject button) { return button.GetComponent<Collider>().enabled && button.GetComponent<MeshRenderer>().enabled; }

	[Fact]
	public void PauseButtonPausesAndOpensPauseAndContinueResumes()
	{
		var game = Level();
		var pauseButton = GameObject.Find("PauseButton");
		OpenPause();

		Assert.NotNull(Pause);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.onPause && game.gamePaused);
		Assert.False(Shows(pauseButton));
		float time = game.gameTime;
		Engine.RunFrames(30);
		// With timeScale at 0, thirty frames leave the game time unchanged.
		Assert.Equal(time, game.gameTime);

		Touch(Button(Pause, "Continue"));
		Assert.Null(Pause);
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.onPause || game.gamePaused);
		Assert.True(Shows(pauseButton));
		Engine.RunFrames(30);
		Assert.True(game.gameTime > time);
		Assert.Null(Pause);
		Game.NoExceptions();
	}

	[Fact]
	public void HowToPlayAndSoundFxOpenOverThePauseAndClosingBringsItsButtonsBack()
	{
		// Each pair is a Pause screen button and the popup object it opens.
		foreach (var (button, popup) in new[] { ("How_To_Play", "HowToPlay_iPad"), ("Sound/FX", "SoundFX") })
		{
			Level();
			OpenPause();
			var pause = Pause;
			// The three buttons' colliders are captured before the popup opens. They must be
			// disabled while it shows and enabled again after X.
			var buttons = Array.ConvertAll(new[] { "Continue", "How_To_Play", "Sound/FX" }, b => Button(pause, b).GetComponent<Collider>());
			Touch(Button(pause, button));
			Engine.RunFrames(20);
			Assert.NotNull(GameObject.Find(popup));
			Assert.NotNull(GameObject.Find("BlackBg"));
			Assert.All(buttons, b => Assert.False(b.enabled));

			Touch(Button(GameObject.Find(popup), "X"));
			Engine.RunFrames(15);
			Assert.Null(GameObject.Find(popup));
			Assert.Null(GameObject.Find("BlackBg"));
			Assert.All(buttons, b => Assert.True(b.enabled));
			// Closing the popup goes back to the Pause screen, with the game still stopped.
			Assert.True(pause != null && Time.timeScale == 0);
			Game.NoExceptions();
		}
	}

	[Fact]
	public void LevelSelectAndMainMenuLeaveTheLevelAndGiveBackAnEquippedMegaBattery()
	{
		foreach (var (button, screen) in new[] { ("Level_Select", "LevelSelect"), ("MainMenu", "MainMenu") })
		{
			var game = Level();
			ProjectReferenceClass.megaBeteryEquiped = true;
			// With the battery equipped and 2 owned, leaving the level returns it, so the count
			// must become 3.
			ProjectReferenceClass.megaBeteryOwned = 2;
			OpenPause();
			Touch(Button(Pause, button));
			Assert.Equal(3, ProjectReferenceClass.megaBeteryOwned);
			Assert.Equal(1, Time.timeScale);
			Assert.False(game.onPause || game.gamePaused);
			Assert.True(ProjectReferenceClass.showMenu);
			// Both the enemy manager and the input manager are switched off as soon as the level
			// is left.
			Assert.False(ProjectReferenceClass.EnemyManagerRef.enabled || ProjectReferenceClass.inputManagerRef.enabled);

			// The screen slides in over 0.5 s and the level goes with its tween (the level select then
			// starts the next level itself, as the PC build does).
			var before = game.currentLoadedInterface;
			// At most 40 steps are run while the interface stays the same, so a screen that never
			// arrives fails the next assertion instead of hanging.
			for (int i = 0; i < 40 && game.currentLoadedInterface == before; i++) Engine.Step();
			Assert.Equal(screen, game.currentLoadedInterface.name);
			Assert.Null(GameObject.Find("MainGameHolder"));
			Engine.Step();
			Assert.Null(Pause);
			Game.NoExceptions();
		}
	}

	[Fact]
	public void ATutorialsCloseResumesTheGame()
	{
		Level();
		var tutorial = new GameObject("Tutorial", typeof(TutorialScript));
		// The two frames let the tutorial set tutorialOnStage and hide the PauseButton.
		OpeningScene.Button("Close", tutorial.transform).transform.position = new Vector3(-4, 0, -1);
		Engine.RunFrames(2);
		var pauseButton = GameObject.Find("PauseButton");
		Assert.True(ProjectReferenceClass.tutorialOnStage);
		Assert.False(Shows(pauseButton));

		Time.timeScale = 0; // the game stands still behind the tutorial
		Touch(GameObject.Find("Close"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows(pauseButton));
		// Close destroys the tutorial's object, which Unity's == then reports as null.
		Assert.True(tutorial == null);
		Assert.False(ProjectReferenceClass.tutorialOnStage);
		Game.NoExceptions();
	}
}
