using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Screen navigation, popups and sound on the opening scene's menus and interface prefabs.
public class MenuTests
{
	const int Slide = 30, Grow = 20, Shrink = 15; // frames of the 0.5 s slide, the 0.3 s popup open, the 0.2 s close

	static GameManager Manager { get { return ProjectReferenceClass.GameManagerReference; } }
	static Collider Blocker { get { return GameObject.Find("AllAssetsBlocker").GetComponent<Collider>(); } }

	static void ToOptions()
	{
		Game.Launch();
		Game.Tap("Options_Stats");
		Engine.RunFrames(Slide);
	}

	/// <summary>A screen standing in place as the current interface, the one before it gone.</summary>
	internal static void StandIn(GameObject prefab)
	{
		Object.Destroy(Manager.currentLoadedInterface);
		var screen = (GameObject)Object.Instantiate(prefab);
		screen.name = prefab.name;
		Manager.currentLoadedInterface = screen;
	}

	[Fact]
	public void StartGameSlidesTheLevelSelectInAndDropsTheMainMenu()
	{
		Game.Launch();
		var menu = GameObject.Find("MainMenu");
		var sounds = new List<string>();
		Engine.SoundPlayed += sounds.Add;
		var waves = ProjectReferenceClass.CustomVariablesRef.enemyPercentList;
		waves.Clear();
		Game.Tap("StartGame");
		Assert.Contains("play Button pressed volume 1", sounds);
		Assert.NotEmpty(waves);
		Engine.RunFrames(Slide);

		var levelSelect = Manager.currentLoadedInterface;
		Assert.Equal("LevelSelect", levelSelect.name);
		Assert.Equal(Vector3.zero, levelSelect.transform.position);
		Assert.True(menu == null);
		Assert.False(Blocker.enabled);

		// level 1 has started on its own; the Returns that page its rules leave the keyboard title alone
		Engine.RunSeconds(5.5f);
		Game.Key(KeyCode.Return);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(1);
		Assert.False(OpeningScene.ScriptsHolder.GetComponent<DemoTitleScreen>().WorldMapProjectPrefab16x9_Ref.activeSelf);
		Assert.DoesNotContain(sounds, s => s.Contains("Main Theme"));
		// completed, the level's end screen goes back to the world map
		Manager.LevelComplete();
		Engine.RunSeconds(6);
		Game.Key(KeyCode.Return);
		Engine.RunSeconds(2);
		Assert.True(Game.Shown("WorldMapProjectPrefab16x9"));
		Game.NoExceptions();
	}

	[Fact]
	public void TheBlockerStaysUpWhileAScreenIsSliding()
	{
		Game.Launch();
		var menu = GameObject.Find("MainMenu");
		Game.Tap("Options_Stats");
		Engine.RunFrames(Slide / 2);
		Assert.True(Blocker.enabled);
		Assert.True(menu.transform.position.x < 0 && Manager.currentLoadedInterface == menu);
		Game.Tap("ShopButton");
		Assert.False(Game.Shown("Shop"));

		Engine.RunFrames(Slide);
		Assert.Equal("Options", Manager.currentLoadedInterface.name);
		Assert.False(Blocker.enabled);
		Game.NoExceptions();
	}

	[Fact]
	public void AMoveToASinglePointEndsThere()
	{
		Game.Launch();
		var menu = GameObject.Find("MainMenu");
		typeof(CustomTween).GetMethod("CustomMoveTo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.Invoke(ProjectReferenceClass.CustomTweenRef, new object[] { new[] { new Vector3(0, 2, 0) }, menu, 0.5f, "linear", "OnCompleteTween" });
		Engine.RunFrames(Slide + 1);
		Assert.Equal(new Vector3(0, 2, 0), menu.transform.position);
		Game.NoExceptions();
	}

	[Fact]
	public void EveryMenuButtonLoadsItsScreen()
	{
		// the screen standing in (null: the opening menu), the button, the screen it loads
		var cases = new[] {
			(null, "ShopButton", "Shop"), (null, "Options_Stats", "Options"), ("Options", "BackButton", "MainMenu"),
			("SuperCannons", "BackButton", "Shop"), ("CoinPackages", "BackButton", "Shop"),
			("LevelSelect", "LevelSelect/MainMenu", "MainMenu"), ("LevelSelect", "LevelSelect/Shop", "Shop"), ("LevelSelect", "Equip", "Options") };
		foreach (var (screen, button, loads) in cases)
		{
			Game.Launch();
			if (screen == "SuperCannons" || screen == "CoinPackages")
			{
				var shop = Engine.NewPrefab(screen, screen == "SuperCannons" ? typeof(SuperCannonsShop) : typeof(CoinPackagesShop));
				OpeningScene.Button("BackButton", shop.transform);
				StandIn(shop);
			}
			else if (screen != null) StandIn((GameObject)Resources.Load("Interfaces/" + screen));
			var before = Manager.currentLoadedInterface;
			Game.Tap(button);
			Assert.True(Game.Shown("/" + loads) && Blocker.enabled, button);
			Engine.RunFrames(Slide);
			Assert.Equal(loads, Manager.currentLoadedInterface.name);
			Assert.True(before == null, button + " left its screen");
			Game.NoExceptions();
		}
	}

	[Fact]
	public void EachOptionsPopupOpensOverBlackBgAndClosesWithX()
	{
		ToOptions();
		foreach (var (button, popup) in new[] { ("CreditsButton", "Credits"), ("StoryButton", "Story"), ("HowToPlayButton", "HowToPlay_iPad"), ("SoundFXButton", "SoundFX") })
		{
			Game.Tap(button);
			Assert.Equal(Vector3.zero, GameObject.Find(popup).transform.localScale);
			Engine.RunFrames(Grow);
			Assert.Equal(GameObject.Find(popup), Manager.currentLoadedPopup);
			Assert.Equal(Vector3.one, Manager.currentLoadedPopup.transform.localScale);
			Assert.Equal(0.7f, GameObject.Find("BlackBg").GetComponent<Renderer>().material.color.a, 3);
			Assert.False(Blocker.enabled);

			Game.Tap("X");
			Engine.RunFrames(Shrink);
			Assert.False(Game.Shown(popup), popup);
			Assert.False(Game.Shown("BlackBg"));
			Assert.Equal("Options", Manager.currentLoadedInterface.name);
		}
		Game.NoExceptions();
	}

	[Fact]
	public void HowToPlayNeverOpensASecondCopyAndFollowsTheDevice()
	{
		ToOptions();
		Assert.Equal("iPad4Gen", ProjectReferenceClass.deviceType);
		Game.Tap("HowToPlayButton");
		Engine.RunFrames(Grow);
		Game.Tap("HowToPlayButton");
		Engine.RunFrames(Grow);
		Assert.Single(Object.FindObjectsOfType<HowToPlayManager>());
		Assert.Single(Object.FindObjectsOfType<Renderer>(), r => r.name == "BlackBg");
		Game.Tap("X");
		Engine.RunFrames(Shrink);

		ProjectReferenceClass.deviceType = "iPhone5";
		Game.Tap("HowToPlayButton");
		Engine.RunFrames(Grow);
		Assert.True(Game.Shown("HowToPlay_iPhone"));
		Assert.False(Game.Shown("HowToPlay_iPad"));
		Game.NoExceptions();
	}

	static bool Showing(string button, string state)
	{
		return GameObject.Find(button + "/" + button + state) != null && GameObject.Find(button + "/" + button + (state == "On" ? "Off" : "On")) == null;
	}

	[Fact]
	public void SoundAndFxToggleTheVolumesAndShowTheirState()
	{
		ToOptions();
		Game.Tap("SoundFXButton");
		Engine.RunFrames(Grow);
		var sound = ProjectReferenceClass.SoundManagerRef;
		Assert.True(Showing("Sound", "On") && Showing("FX", "On"));

		// As the code pairs them: FX switches the music volume, Sound the effects volume.
		Game.Tap("FX");
		Engine.RunFrames(1);
		Assert.Equal(0, SoundManager.managerSoundVolume);
		Assert.Equal(0, sound.loopAudioSource.volume);
		Assert.True(Showing("FX", "Off") && Showing("Sound", "On"));
		// Of the other sources it tracks, the effects volume leaves the drill alone.
		var drill = GameObject.Find("Main Camera").AddComponent<AudioSource>();
		var laser = GameObject.Find("Main Camera").AddComponent<AudioSource>();
		drill.clip = (AudioClip)sound.LoadSoundByName("drill");
		laser.clip = (AudioClip)sound.LoadSoundByName("Laser");
		drill.volume = laser.volume = 0.5f;
		sound.otherAudiosources.AddRange(new[] { drill, laser });
		Game.Tap("Sound");
		Engine.RunFrames(1);
		Assert.Equal(0, SoundManager.managerFxVolume);
		Assert.Equal(0, sound.fxAudioSource.volume);
		Assert.Equal(0, laser.volume);
		Assert.Equal(0.5f, drill.volume);
		Assert.True(Showing("Sound", "Off"));

		// With both off, a sound button starts showing SoundOff.
		var soundButton = new GameObject("SoundButton", typeof(InitialStateSoundButton));
		var control = OpeningScene.Child("SoundControll", soundButton.transform);
		var on = OpeningScene.Child("SoundOn", control.transform);
		var off = OpeningScene.Child("SoundOff", control.transform);
		off.SetActive(false);
		Engine.RunFrames(1);
		Assert.True(off.activeSelf && !on.activeSelf);

		Game.Tap("FX");
		Engine.RunFrames(1);
		Assert.Equal(1, SoundManager.managerSoundVolume);
		Assert.Equal(1, sound.loopAudioSource.volume);
		Assert.True(Showing("FX", "On"));
		Game.NoExceptions();
	}

	[Fact]
	public void APlayingLoopIsNotRestartedAndAnotherLoopCrossFades()
	{
		ToOptions();
		var sounds = new List<string>();
		Engine.SoundPlayed += sounds.Add;
		Game.Tap("BackButton");
		Engine.RunFrames(Slide + 5);
		var loop = ProjectReferenceClass.SoundManagerRef.loopAudioSource;
		Assert.Equal("MainMenu", Manager.currentLoadedInterface.name);
		Assert.True(loop.isPlaying && loop.clip.name == "New menu music");
		Assert.DoesNotContain(sounds, s => s.Contains("New menu music"));

		ProjectReferenceClass.SoundManagerRef.AddLoopSound("Main Theme");
		Engine.RunFrames(3);
		Assert.True(loop.volume < 1 && loop.clip.name == "New menu music");
		Engine.RunFrames(30);
		Assert.Equal("stop New menu music", sounds[sounds.Count - 2]);
		Assert.StartsWith("play Main Theme (loop)", sounds[sounds.Count - 1]);
		Engine.RunFrames(30);
		Assert.True(loop.isPlaying && loop.clip.name == "Main Theme" && loop.volume == 1);

		ProjectReferenceClass.SoundManagerRef.StopSoundsWithFade();
		Engine.RunFrames(30);
		Assert.False(loop.isPlaying);
		Assert.Null(loop.clip);

		// Without a fade-in, a loop starts at once and keeps playing.
		sounds.Clear();
		ProjectReferenceClass.SoundManagerRef.AddLoopSound("Song 2", false);
		Engine.RunFrames(30);
		Assert.StartsWith("play Song 2 (loop)", Assert.Single(sounds));
		Assert.True(loop.isPlaying && loop.clip.name == "Song 2" && loop.volume == 1);
		Game.NoExceptions();
	}
}
