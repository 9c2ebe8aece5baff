/*
 * Checks small visual components by building bare objects that carry them, running the engine for
 * frames or seconds, and then reading offsets, positions, materials and enabled flags. Sprite
 * sheets are checked through their material's texture offset and scale, and timed helpers through
 * Unity's null and bool checks on destroyed objects. Most tests start with Game.Launch, and the
 * column test starts with Game.Reset and OpeningScene.Build instead. Every test ends with
 * Game.NoExceptions, so an error logged by any component during the run fails it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VisualHelpersTests
{
	static GameObject Make(string name, params System.Type[] components)
	{
		return new GameObject(name, components);
	}

	/// <summary>
	/// Both components are compared to three decimal places, because tile fractions such as 5/6 are
	/// not exact in floats.
	/// </summary>
	static void Near(float x, float y, Vector2 v)
	{
		Assert.Equal(x, v.x, 3);
		Assert.Equal(y, v.y, 3);
	}

	[Fact]
	public void ASpriteSheetStepsItsTextureOffsetOverTime()
	{
		Game.Launch();
		Engine.RunSeconds(6); // the sheet's object is made some seconds into the game
		var sheet = Make("Eyes", typeof(MeshRenderer), typeof(AnimationScript)).GetComponent<Renderer>().material;
		Engine.RunFrames(1);
		Near(0, 5 / 6f, sheet.mainTextureOffset); // frame 0, the top-left tile of 5 x 6
		// The scale of 0.2 by 1/6 is one tile of a sheet with 5 columns and 6 rows.
		Near(0.2f, 1 / 6f, sheet.mainTextureScale);
		Engine.RunSeconds(5.55f); // past the 5 s delay at 6 frames a second: frame 3
		// Frame 3 is still in the top row, at column 3, so x is 3 × 0.2 = 0.6.
		Near(0.6f, 5 / 6f, sheet.mainTextureOffset);
		Engine.RunSeconds(2); // frame 15, the fourth row
		// With 5 columns, frame 15 is row 15 / 5 = 3 and column 0, so y is 1 − 4/6 = 1/3.
		Near(0, 1 / 3f, sheet.mainTextureOffset);

		// A two-frame sheet played once completes on its last frame and, so set, removes its object.
		var blink = Make("Blink", typeof(MeshRenderer));
		// The sheet's fields are set after AddComponent, in the same frame, before any engine
		// frame runs.
		var eyes = blink.AddComponent<dog_eyes>();
		eyes.uvAnimationTileX = 2; eyes.uvAnimationTileY = 1; eyes.PingPong = eyes.loop = false;
		eyes.DelayStart = 0; eyes.destroyOnComplete = true;
		Engine.RunSeconds(0.25f);
		// With two columns and one row, the second tile sits at x = 1/2 and y = 0.
		Near(0.5f, 0, blink.GetComponent<Renderer>().material.mainTextureOffset);
		Engine.RunSeconds(0.2f);
		// Unity's overloaded == makes the destroyed object compare equal to null.
		Assert.True(eyes.animationComplete && blink == null);

		// The gun's frames, as PlayerManager shows them: frame 2 of a 3 x 1 sheet.
		var gun = Make("Gun", typeof(MeshRenderer));
		ProjectReferenceClass.ShowSpriteSheetFrameRef.ShowFrame(gun, 2, 3, 1);
		// Column 2 of 3 gives an x offset of 2/3.
		Near(2 / 3f, 0, gun.GetComponent<Renderer>().material.mainTextureOffset);
		Game.NoExceptions();
	}

	[Fact]
	public void APingPongSheetRewindsAfterItsLastPassAndPlaysTheSameAgain()
	{
		Game.Launch();
		Engine.RunSeconds(3);
		var face = Make("Face", typeof(MeshRenderer));
		var eyes = face.AddComponent<dog_eyes>();
		// Three frames forward, back, forward and back: a 1 s pause first, 0.5 s at each turn.
		eyes.uvAnimationTileX = 3; eyes.uvAnimationTileY = 1; eyes.nrOfPingPongs = 1;
		eyes.DelayStart = 1; eyes.DelayMiddle = eyes.DelayEnd = 0.5f;
		var sheet = face.GetComponent<Renderer>().material;
		for (int run = 0; run < 2; run++)
		{
			Engine.RunSeconds(0.9f);
			// At 0.9 s the 1 s start delay has not yet run out, so frame 0 is still shown.
			Near(0, 0, sheet.mainTextureOffset);
			Engine.RunSeconds(2.6f); // the last forward pass is over: it waits on frame 2, then goes back
			Near(2 / 3f, 0, sheet.mainTextureOffset);
			Assert.False(eyes.animationComplete);
			Engine.RunSeconds(0.6f);
			// The sheet has stepped back one frame to 1/3 and counts as complete there, without
			// reaching frame 0.
			Near(1 / 3f, 0, sheet.mainTextureOffset);
			Assert.True(eyes.animationComplete);
			Engine.RunSeconds(2);
			// PlayAnimation restarts the sheet, so the next loop pass must see the same offsets at
			// the same times, including the start delay.
			eyes.PlayAnimation();
		}
		Game.NoExceptions();
	}

	[Fact]
	public void TheAddedColumnShowsAndTheEdgesMoveOut()
	{
		Game.Reset();
		OpeningScene.Build();
		var right = Make("EdgeRight");
		var left = Make("EdgeLeft");
		right.transform.position = new Vector3(2.332564f, -4, 0);
		left.transform.position = new Vector3(-2.332564f, -4, 0);
		// The two edges start at ±2.332564 and are expected to be pushed one unit outward, to
		// ±3.332564, with y unchanged.
		Engine.RunFrames(2);

		// Only the first added column is shown, not the second.
		Assert.True(GameObject.Find("AddColumnsHolder/Cube_1").GetComponent<MeshRenderer>().enabled);
		Assert.False(GameObject.Find("AddColumnsHolder/Cube_2").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(3.332564f, right.transform.position.x, 4);
		Assert.Equal(-3.332564f, left.transform.position.x, 4);
		Assert.Equal(-4, right.transform.position.y);
		Game.NoExceptions();
	}

	[Fact]
	public void EnemiesAreTintedByTheirHoldersColourName()
	{
		var colours = Game.Launch().GetComponent<StoreEnemiesCollors>();
		colours.enemy_RED = Color.red; colours.enemy_BLUE = Color.blue; colours.enemy_GREEN = Color.green;
		var tints = new System.Collections.Generic.Dictionary<string, Material>();
		foreach (var holder in new[] { "Line_Red", "Line_Blue", "Line_Purple", "Line_Grey" })
		{
			var parent = OpeningScene.Child("Madly", Make(holder).transform);
			tints[holder] = OpeningScene.Child("Body", parent.transform, typeof(MeshRenderer), typeof(ChangeEnemyTintColor)).GetComponent<Renderer>().material;
		}
		Engine.RunFrames(1);

		Assert.Equal(Color.red, tints["Line_Red"].GetColor("_ColorTint"));
		Assert.Equal(Color.blue, tints["Line_Blue"].GetColor("_ColorTint"));
		// The Purple holder is expected to take enemy_GREEN.
		Assert.Equal(Color.green, tints["Line_Purple"].GetColor("_ColorTint"));
		// A Grey holder leaves the material without a _ColorTint property at all.
		Assert.False(tints["Line_Grey"].HasProperty("_ColorTint"));
		Game.NoExceptions();
	}

	static void Drag(float dy, TouchPhase phase = TouchPhase.Moved)
	{
		// The touch carries only a vertical delta and no position, so the list reacts to the drag
		// anywhere on screen.
		Input.QueueTouches(new Touch { phase = phase, deltaPosition = new Vector2(0, dy) });
		Engine.RunFrames(1);
	}

	[Fact]
	public void TheSlidingListStaysWithinItsBounds()
	{
		Game.Launch();
		var list = Make("ItemsList", typeof(SlidingInterface));
		list.GetComponent<SlidingInterface>().max = 10;
		Engine.RunFrames(1);

		Drag(Screen.height); // a full-height swipe is 25 units: held at max
		// The list's y is held between 0 and max, here between 0 and 10.
		Assert.Equal(10, list.transform.position.y);
		Drag(-Screen.height / 5f); // 5 units down
		Assert.Equal(5, list.transform.position.y, 3);
		Drag(-Screen.height);
		Assert.Equal(0, list.transform.position.y);

		// A fling coasts on, slowing, from the last drag's speed; one carried past max bounces back to it.
		Drag(Screen.height / 5f);
		// The last drag before the release sets the speed the fling starts from.
		Drag(5);
		Drag(0, TouchPhase.Ended);
		Engine.RunSeconds(1);
		// After the 5-unit drag and the short 5-pixel one, coasting for a second is expected to
		// leave y between 5.9 and 6.3.
		Assert.InRange(list.transform.position.y, 5.9f, 6.3f);
		Drag(50);
		Drag(0, TouchPhase.Ended);
		Engine.RunSeconds(1);
		Assert.Equal(10, list.transform.position.y, 3);

		// While a purchase popup is open the list does not move.
		Make("PopUp_Buy");
		Drag(-Screen.height);
		Assert.Equal(10, list.transform.position.y, 3);
		Game.NoExceptions();
	}

	[Fact]
	public void TimedHelpersRemoveTheirObjectAfterTheirTime()
	{
		Game.Launch();
		var flash = Make("Flash").AddComponent<DestoryThisInTime>();
		flash.timer = 1;
		var logo = Make("Logo").AddComponent<LogoTimedDisabler>();
		logo.disableActiveTimer = 5; // 0.1 a frame: gone after 51 frames
		var points = Make("Points", typeof(GoUpInTime)).AddComponent<ShowPointsComponent>();
		points.autodestroyTime = 1;
		var sounds = new System.Collections.Generic.List<string>();
		Engine.SoundPlayed += sounds.Add;
		var coin = (GameObject)Object.Instantiate(Engine.NewPrefab("Coin", typeof(CoinScript)));

		float top = 0;
		// The coin's highest point over 30 steps is kept, to check its first jump.
		for (int i = 0; i < 30; i++) { Engine.Step(); top = Mathf.Max(top, coin.transform.position.y); }
		Assert.InRange(top, 0.5f, 1); // the coin jumps up first
		Assert.Equal(1, points.transform.position.y, 1); // rising 2 units a second
		Engine.RunFrames(20);
		Assert.True(logo);
		Engine.RunFrames(2);
		// The logo is still present after 50 frames and gone after 52. The bool conversion of a
		// destroyed Unity object is false.
		Assert.False(logo);
		Engine.RunSeconds(0.1f);
		Assert.True(flash && points);
		Engine.RunSeconds(0.15f);
		// Both 1-second timers have the flash and the points label just before their time and
		// remove them just after.
		Assert.False(flash || points);
		Engine.RunSeconds(1);
		Assert.Equal(-3.09f, coin.transform.position.y, 3); // then falls to the floor
		Engine.RunSeconds(2.5f);
		// The coin removes itself some seconds after landing.
		Assert.True(coin == null);
		// Engine.SoundPlayed passes each played sound as text, so the coin's fall sound at volume
		// 1 can be found in the list.
		Assert.Contains("play Coin fall volume 1", sounds);

		// A points label goes at once when the menu shows.
		points = Make("Points").AddComponent<ShowPointsComponent>();
		points.autodestroyTime = 10;
		ProjectReferenceClass.showMenu = true;
		Engine.RunFrames(2);
		// showMenu removes the label within two frames, long before its 10-second timer ends.
		Assert.False(points);
		Game.NoExceptions();
	}

	[Fact]
	public void TheStudioLogoOpensItsAddressOnATap()
	{
		Game.Launch();
		var logo = Make("IxvodorLogo", typeof(BoxCollider), typeof(LinkIxvodorGames));
		var restore = Make("RestorePurchases", typeof(ButtonRestorePurchases));
		Engine.RunFrames(7);

		// Pinned near the screen's left edge, the restore button near the right one.
		var camera = Camera.main;
		// Offsets are measured from the viewport's left and right edges at depth 23: 0.76 in from
		// the left for the logo, 1.07 in from the right for restore.
		Assert.Equal(0.76f, logo.transform.position.x - camera.ViewportToWorldPoint(new Vector3(0, 0, 23)).x, 3);
		Assert.Equal(-1.07f, restore.transform.position.x - camera.ViewportToWorldPoint(new Vector3(1, 0, 23)).x, 3);
		Game.Tap("IxvodorLogo");
		Game.Tap("IxvodorLogo"); // too soon after the first
		// The second tap is ignored, so exactly one OpenURL entry is logged.
		Assert.Single(Engine.Log, "OpenURL http://www.games-studio.example");

		Make("Options");
		Engine.RunFrames(1);
		// An object named Options moves both the logo and the restore button off screen, to x =
		// −9999.
		Assert.Equal(-9999, logo.transform.position.x);
		Assert.Equal(-9999, restore.transform.position.x);
		Game.NoExceptions();
	}

	static void Hold(GameObject on, int frames)
	{
		Vector2 at = Camera.main.WorldToScreenPoint(on.transform.position);
		// The first touch is Began and the rest are Stationary, all at the object's screen point,
		// one per frame.
		for (int i = 0; i < frames; i++) Input.QueueTouches(new Touch { position = at, phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary });
		Engine.RunFrames(frames);
	}

	[Fact]
	public void ButtonsGlowsAndLoopsShowTheirState()
	{
		Game.Launch();
		var button = Make("PlayButton", typeof(BoxCollider), typeof(ChangeButtonStates));
		var idle = OpeningScene.Child("PlayButtonIdle", button.transform);
		OpeningScene.Child("PlayButtonPressed", button.transform).SetActive(false);
		button.transform.position = new Vector3(-6, 0, 0);
		var hover = Make("Hover", typeof(BoxCollider));
		hover.transform.position = new Vector3(6, 0, 0);
		hover.AddComponent<OnHoverTweenAnimation>().scaleFactor = 1.5f;
		var glow = Make("Glow", typeof(Image)).AddComponent<NGUISkillReadyGlow>();
		glow.to_LerpDestination = new Color(0, 0.5f, 1);
		var field = Make("FieldPoint2", typeof(Text), typeof(Outline)).AddComponent<NGUIMakeBiggerInTime>();
		field.flashPointsReference = Engine.NewPrefab("FlashPoints");
		var enemy = Make("RedMadly", typeof(MeshRenderer), typeof(RevertColor)).GetComponent<Renderer>().material;
		var calm = new Texture2D();
		Resources.Register("EnemyAnimations/RedMadly_0", calm);
		var label = Make("Label", typeof(MeshRenderer)).AddComponent<SetRenderQueueNotShared>();
		label.queue = 3000; label.queues = new[] { 3100 };
		var tree = Make("Tree").AddComponent<Animation>();
		tree.AddClip(new AnimationClip { name = "Wind" }, "Wind");
		tree.gameObject.AddComponent<TreeWindAnimation>();
		Make("FPS", typeof(HUDFPS));

		Hold(button, 2);
		// While the press is held, the idle child is hidden and the pressed child is shown. One
		// frame after the touches stop, idle comes back.
		Assert.False(idle.activeSelf);
		Assert.True(button.transform.Find("PlayButtonPressed").gameObject.activeSelf);
		Engine.RunFrames(1);
		Assert.True(idle.activeSelf);
		Hold(hover, 70);
		// Holding over the hover object grows it to its scaleFactor. Once the touches stop it
		// shrinks back to 1, as checked later.
		Assert.Equal(1.5f, hover.transform.localScale.x, 3);
		Assert.True(tree.IsPlaying("Wind") && tree["Wind"].speed == 0.1f && tree.wrapMode == WrapMode.Loop);
		// The material's queue is taken from the queues array, 3100, rather than from queue, 3000.
		Assert.Equal(3100, label.GetComponent<Renderer>().material.renderQueue);
		Assert.Equal("60.00 FPS", HUDFPS.displayFPS);
		Assert.Same(calm, enemy.mainTexture);
		// RevertColor swaps in the texture registered under Resources and then removes itself from
		// the object.
		Assert.Null(GameObject.Find("RedMadly").GetComponent<RevertColor>());

		field.thisMustBeBigger = true; // a kill in that zone
		Engine.RunFrames(2);
		// Setting thisMustBeBigger spawns FlashPoints at a fixed point and hides the text. Both
		// the text and its outline are shown again after about a second.
		Assert.Equal(new Vector3(4.4f, 1.9f, -2), GameObject.Find("FlashPoints(Clone)").transform.position);
		Assert.False(field.GetComponent<Text>().enabled);
		Engine.RunSeconds(1.1f);
		Assert.True(field.GetComponent<Text>().enabled && field.GetComponent<Outline>().enabled);
		Assert.Equal(1, hover.transform.localScale.x, 3);
		var image = glow.GetComponent<Image>();
		Assert.True(image.enabled);
		Color was = image.color;
		Engine.RunSeconds(1);
		Assert.NotEqual(was, image.color);
		// After a second the glow's colour has changed and lands on white or on its destination
		// colour.
		Assert.Contains(image.color, new[] { Color.white, glow.to_LerpDestination });
		Game.NoExceptions();
	}
}
