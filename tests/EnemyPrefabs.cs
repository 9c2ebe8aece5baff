// The enemy prefabs under Resources "Enemies/<name>", as the prefabs hold them: the body (layer 10,
// EnemiesTag, a trigger collider, a renderer and the kind's script) and its model (Animation with the
// blink, hit, panic and tornado clips, each ending in CheckIfMustLoop, and PlayFBXAnimation) holding the
// mesh tinted after the body's colour (ChangeEnemyTintColor). The kinds' own parts: the Zombie's hit
// contour, the DoubleStony's sprite sheet (dog_eyes), the 4in1's whole model "4in1" and its hidden break
// model whose "break" clip ends in CreateSmall4in1Enemy, the minis 4in1_0..3, and the CannonMadly's
// "shoot" clip that fires through ShootBulletDonw. Also the colour textures Textures/<kind><colour>Body
// and the project's physics setting that enemies (layer 10) pass through each other.
// Register after Game.Launch (or LevelScene.Start(level, 0)) and before the first enemy spawns.
using System;
using UnityEngine;

public static class EnemyPrefabs
{
	public const int Layer = 10;

	public static void Register()
	{
		Physics.IgnoreLayerCollision(Layer, Layer);
		foreach (var colour in new[] { "Red", "Blue", "Purple" })
		{
			Enemy("Madly_" + colour, typeof(EnemyMadly));
			Part("Contour", Enemy("Zombie_" + colour, typeof(EnemyZombie)).transform, typeof(EnemyHitFlashContour));
			foreach (var kind in new[] { "Multi", "Blinky", "Flippy", "4in1", "CannonMadly" })
				Resources.Register("Textures/" + kind + colour + "Body", new Texture2D { name = kind + colour + "Body" });
		}
		Enemy("Stony_Red", typeof(EnemyStony));
		Enemy("Stony_Blue", typeof(EnemyStony));
		Enemy("Multi", typeof(EnemyMulti));
		Enemy("Blinky", typeof(EnemyBlinky));
		Enemy("Flippy", typeof(EnemyFlippy));
		for (int i = 0; i < 4; i++)
		{
			// The minis are the 4in1's quarters: 4in1_0 top left, 4in1_1 top right, 4in1_2 and 4in1_3 below.
			var quarter = Enemy("4in1_" + i, typeof(Enemy4in1)).GetComponent<BoxCollider>();
			quarter.center = new Vector3(i % 2 == 0 ? -0.2f : 0.2f, i < 2 ? 0.2f : -0.2f, 0);
			quarter.size = new Vector3(0.4f, 0.4f, 1);
		}

		var stony = Enemy("DoubleStony", typeof(EnemyDoubleStony));
		var sheet = stony.AddComponent<dog_eyes>();
		sheet.uvAnimationTileX = sheet.uvAnimationTileY = 1;
		sheet.framesPerSecond = 0;
		Resources.Register("Textures/DoubleStony", new Texture2D { name = "DoubleStony" });
		Resources.Register("Textures/DoubleStonyPunish", new Texture2D { name = "DoubleStonyPunish" });

		var four = Enemy("4in1", typeof(Enemy4in1));
		four.transform.Find("Model").name = "4in1";
		var broken = Model(four.transform, "Re4in1Break", Clip("break", "CreateSmall4in1Enemy"));
		broken.SetActive(false);
		four.GetComponent<Enemy4in1>().Re4in1Break_Ref = broken;

		var cannon = Enemy("CannonMadly", typeof(EnemyCannonMadly)).transform.Find("Model");
		cannon.GetComponent<Animation>().AddClip(Clip("shoot", "ShootBulletDonw"), "shoot");
		cannon.gameObject.AddComponent<CannonMadlyFireDown>();
	}

	static GameObject Enemy(string name, Type script)
	{
		var enemy = Engine.NewPrefab(name, typeof(BoxCollider), typeof(MeshRenderer), script);
		enemy.layer = Layer;
		enemy.tag = "EnemiesTag";
		enemy.GetComponent<BoxCollider>().isTrigger = true;
		enemy.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
		var model = Model(enemy.transform, "Model", Clip("blink", "CheckIfMustLoop"), Clip("hit", "CheckIfMustLoop"), Clip("panic", "CheckIfMustLoop"), Clip("tornado", "CheckIfMustLoop"));
		Part("Body", model.transform, typeof(SkinnedMeshRenderer), typeof(ChangeEnemyTintColor));
		Resources.Register("Enemies/" + name, enemy);
		return enemy;
	}

	static GameObject Model(Transform parent, string name, params AnimationClip[] clips)
	{
		var model = Part(name, parent, typeof(Animation), typeof(PlayFBXAnimation));
		foreach (var clip in clips) model.GetComponent<Animation>().AddClip(clip, clip.name);
		return model;
	}

	static GameObject Part(string name, Transform parent, params Type[] components)
	{
		var part = Engine.NewPrefab(name, components);
		part.transform.SetParent(parent, false);
		return part;
	}

	/// <summary>A clip of one second whose event at its end calls the given function.</summary>
	static AnimationClip Clip(string name, string function)
	{
		var clip = new AnimationClip { name = name };
		clip.AddEvent(new AnimationEvent { time = clip.length, functionName = function });
		return clip;
	}
}
