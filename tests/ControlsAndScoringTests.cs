// Controls and shooting, and scoring, and their rules: the cannon in a running level
// (LevelScene, level 2 with a wave that spawns nothing), keys and fire-button touches, red Madly
// enemies (the start's Enemies/Madly_Red) put above the cannon and shot down by its bullets.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlsAndScoringTests
{
	static Transform Cannon { get { return GameObject.Find("PlayerHolder").transform; } }
	static Text ScoreLabel { get { return GameObject.Find("LabelScore_Number").GetComponent<Text>(); } }
	static int Bullets(string colour) { return Object.FindObjectsOfType<PlayerAmo>().Count(b => b.name.StartsWith(colour)); }

	/// <summary>Level 2 running, its one wave spawning nothing.</summary>
	static void Play()
	{
		LevelScene.StartQuiet(2);
	}


	static void Hold(KeyCode key, int frames)
	{
		for (int i = 0; i < frames; i++) Input.QueueKeys(key);
		Engine.RunFrames(frames);
	}

	/// <summary>A red Madly above the cannon at height y.</summary>
	static GameObject Madly(float y)
	{
		var enemy = (GameObject)Object.Instantiate(Resources.Load("Enemies/Madly_Red"));
		enemy.transform.position = new Vector3(Cannon.position.x, y, 0);
		return enemy;
	}

	/// <summary>Key D at a red Madly at height y until it is shot down; the score it added.</summary>
	static int Kill(float y)
	{
		int before = ProjectReferenceClass.levelScore;
		var enemy = Madly(y);
		Game.Key(KeyCode.D);
		for (int i = 0; i < 90 && enemy != null; i++) Engine.Step();
		Assert.True(enemy == null, "the Madly was not shot down");
		Engine.RunFrames(3);
		return ProjectReferenceClass.levelScore - before;
	}

	/// <summary>The newest floating points label: "+" points and chain bonus.</summary>
	static int Shown()
	{
		return int.Parse(Object.FindObjectsOfType<TextMesh>().Last(t => t.name == "PointsAwarded(Clone)").text);
	}

	/// <summary>The cannon's bullets hit an enemy coming down the lane (a bullet's half-width plus an enemy's).</summary>
	static void UnderLane(string lane)
	{
		Assert.InRange(Cannon.position.x - GameObject.Find(lane).transform.position.x, -0.5f, 0.5f);
	}

	[Fact]
	public void KeyDFiresARedBulletOffScreenAndArrowsMoveTheCannonUpToTheEdges()
	{
		Play();
		var sounds = Game.Sounds();
		Game.Key(KeyCode.D);
		var bullet = GameObject.Find("RedBullet(Clone)").transform;
		Assert.Equal(new Vector3(0, -4.5f + 11.5f * Engine.frameTime, 0), bullet.position);
		Assert.NotNull(GameObject.Find("protagonist/Protagonist_shoot_red(Clone)"));
		Assert.Equal(new[] { "play Shoots volume 1" }, sounds);
		Engine.RunSeconds(0.5f);
		Assert.True(bullet.position.y > 0);
		Engine.RunSeconds(0.5f);
		Assert.Equal(0, Bullets("Red"));

		Hold(KeyCode.RightArrow, 10);
		Assert.InRange(Cannon.position.x, 0.01f, 1);
		Hold(KeyCode.RightArrow, 80);
		Assert.Equal(GameObject.Find("EdgeRight").transform.position.x, Cannon.position.x);
		UnderLane("Line8");
		Hold(KeyCode.LeftArrow, 120);
		Assert.Equal(GameObject.Find("EdgeLeft").transform.position.x, Cannon.position.x);
		UnderLane("Line1");
		Game.NoExceptions();
	}

	[Fact]
	public void TouchingTheFireButtonsShowsTheirStatesAndFiresRedOrPurple()
	{
		Play();
		var red = GameObject.Find("RedButtonIpad");
		var blue = GameObject.Find("BlueButtonIpad");
		Touch On(GameObject button, TouchPhase phase, int finger = 0)
		{
			return new Touch { fingerId = finger, position = Camera.main.WorldToScreenPoint(button.transform.position), phase = phase };
		}
		string Look(GameObject button) { return button.GetComponent<Renderer>().material.mainTexture.name; }

		Input.QueueTouches(On(red, TouchPhase.Began));
		Input.QueueTouches(On(red, TouchPhase.Ended));
		Engine.Step();
		Assert.Equal(("RedButtonIpadOver", 0), (Look(red), Bullets("Red")));
		Engine.Step();
		Assert.Equal(("RedButtonIpadIdle", 1), (Look(red), Bullets("Red")));

		// Red released while blue is held: a purple shot.
		Engine.RunFrames(5);
		Input.QueueTouches(On(red, TouchPhase.Began), On(blue, TouchPhase.Began, 1));
		Input.QueueTouches(On(red, TouchPhase.Stationary), On(blue, TouchPhase.Stationary, 1));
		Input.QueueTouches(On(red, TouchPhase.Ended), On(blue, TouchPhase.Stationary, 1));
		Input.QueueTouches(On(blue, TouchPhase.Ended, 1));
		Engine.RunFrames(2);
		Assert.Equal(("RedButtonIpadOver", "BlueButtonIpadOver"), (Look(red), Look(blue)));
		Engine.RunFrames(2);
		Assert.Equal(1, Bullets("Purple"));
		Assert.NotNull(GameObject.Find("protagonist/Protagonist_shoot_green(Clone)"));
		Engine.Step();
		Assert.Equal(("RedButtonIpadIdle", "BlueButtonIpadIdle"), (Look(red), Look(blue)));
		Game.NoExceptions();
	}

	[Fact]
	public void NoShotWhileTheGunFramesPlayAndAPausedGameNeitherMovesNorShoots()
	{
		Play();
		var player = GameObject.Find("Player").GetComponent<Renderer>().material;
		Game.Key(KeyCode.D);
		Game.Key(KeyCode.D);
		Assert.Equal(1, Bullets("Red"));
		Assert.Equal(new Vector2(1 / 3f, 1), player.mainTextureScale);
		Assert.Equal(2 / 3f, player.mainTextureOffset.x, 4);
		Engine.Step();
		Game.Key(KeyCode.D);
		Assert.Equal(2, Bullets("Red"));

		// Escape pauses once the level's fade-in is over.
		Engine.RunSeconds(2);
		Game.Key(KeyCode.D);
		Game.Key(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		var bullet = GameObject.Find("RedBullet(Clone)").transform.position;
		Hold(KeyCode.RightArrow, 30);
		Game.Key(KeyCode.D);
		Assert.Equal(0, Cannon.position.x);
		Assert.Equal(1, Bullets("Red"));
		Assert.Equal(bullet, GameObject.Find("RedBullet(Clone)").transform.position);
		Game.NoExceptions();
	}

	[Fact]
	public void KillsInARowRaiseTheChainAndTheScoreLabelShowsTheLevelScore()
	{
		Play();
		var sounds = Game.Sounds();
		for (int kill = 0; kill < 5; kill++)
		{
			Kill(-2.7f);
			Assert.Equal(kill, ScoreManager.chain);
			Assert.Equal(ProjectReferenceClass.levelScore.ToString(), ScoreLabel.text);
		}
		// A Madly's 1 point and the bottom zone's 5 each, and the chain bonus: 0, 1, 1, 1, then 2 from chain 4.
		Assert.Equal(6 + 7 + 7 + 7 + 8, ProjectReferenceClass.levelScore);
		Assert.Single(sounds, s => s.Contains("5_in_a_row"));
		Game.NoExceptions();
	}

	[Fact]
	public void TheZoneBonusFollowsTheGridLineTheEnemyWasIn()
	{
		Play();
		// Above Grid_Line1, between the lines, below Grid_Line3.
		var heights = new[] { 4f, 1.5f, -1f, -2.7f };
		var bonus = heights.Select(y => Kill(y) - Shown()).ToArray();
		Assert.Equal(new[] { 3, 2, 1, 5 }, bonus);
		Assert.False(GameObject.Find("FieldPoint5").GetComponent<Text>().enabled);
		Game.NoExceptions();
	}

	[Fact]
	public void AParryResetsTheChainAndTheNextKillHasNoChainBonus()
	{
		Play();
		var sounds = Game.Sounds();
		Kill(-2.7f);
		Kill(-2.7f);
		Assert.Equal(2, Shown());
		var enemy = Madly(-2);
		Game.Key(KeyCode.A);
		Engine.RunFrames(10);
		Assert.True(enemy != null && Bullets("Blue") == 0);
		Assert.Contains(sounds, s => s.Contains("Parry"));
		Object.Destroy(enemy);
		Engine.Step();
		Kill(-2.7f);
		Assert.Equal(1, Shown());
		Game.NoExceptions();
	}

	[Fact]
	public void ThePerfectPlayBarReachesTheLevelsTarget()
	{
		Play();
		var sounds = Game.Sounds();
		var bar = GameObject.Find("PerfectPlayCurrent").GetComponent<Image>();
		Assert.Equal("Bonus\nTarget:\n160", GameObject.Find("LabelTargetPerfectPlay").GetComponent<Text>().text);
		Assert.Equal(0.08f, bar.fillAmount, 4);
		Kill(-2.7f);
		Assert.Equal(0.08f + 0.595f * 6 / 160, bar.fillAmount, 4);
		while (ProjectReferenceClass.levelScore < 160) Kill(-2.7f);
		Assert.True(bar.fillAmount >= 0.675f);
		Assert.NotNull(GameObject.Find("TargetPerfectPlay/PerfectPlayNotice(Clone)"));
		Kill(-2.7f);
		Assert.Single(sounds, s => s.Contains("PerfectPlay"));
		Game.NoExceptions();
	}
}
