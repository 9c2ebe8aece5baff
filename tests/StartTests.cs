using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void OpeningSceneSetsEveryReferenceAndPlaysTheMenuLoop()
	{
		var holder = Game.Launch(30);

		Assert.True(ProjectReferenceClass.allReferencesDone);
		foreach (var f in typeof(ProjectReferenceClass).GetFields())
			if (f.IsStatic && f.FieldType.IsSubclassOf(typeof(MonoBehaviour)) && f.Name != "BlockLockAnimationCompleteRef")
				Assert.True((Object)f.GetValue(null) != null, f.Name + " is not set");
		// Store prices in field order: battery, mega battery, shield, life, happy face, upgrade
		// shoots, fan, laser, visor.
		Assert.Equal(new[] { 150, 1500, 150, 250, 150, 450, 6000, 8000, 5000 }, new[] {
			ProjectReferenceClass.batteryPrice, ProjectReferenceClass.megaBatteryPrice, ProjectReferenceClass.shieldPrice,
			ProjectReferenceClass.lifePrice, ProjectReferenceClass.happyFacePrice, ProjectReferenceClass.upgradeShootsPrice,
			ProjectReferenceClass.fanPrice, ProjectReferenceClass.laserPrice, ProjectReferenceClass.visorPrice });
		Assert.False(GameObject.Find("AllAssetsBlocker").GetComponent<Collider>().enabled);
		var loop = holder.GetComponent<SoundManager>().loopAudioSource;
		Assert.True(loop.isPlaying && loop.loop);
		Assert.Equal("New menu music", loop.clip.name);
		Assert.Contains("StartGame Main Menu", Engine.Log);
		Game.NoExceptions();
	}
}
