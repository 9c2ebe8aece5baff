// The enemy prefabs (Resources "Enemies/<name>") as the prefabs hold them: the body (layer 10, EnemiesTag,
// trigger collider, renderer, the kind's script) and its model (Animation whose clips end in CheckIfMustLoop,
// PlayFBXAnimation) holding the mesh tinted after the body's colour; the kinds' own parts; the colour
// textures; and the project's physics setting that enemies pass through each other.
// Register after LevelScene.Start(level, 0) (or Game.Launch), before the first enemy spawns.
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
			OpeningScene.Prefab("Contour", Enemy("Zombie_" + colour, typeof(EnemyZombie)).transform, typeof(EnemyHitFlashContour));
			foreach (var kind in new[] { "Multi", "Blinky", "Flippy", "4in1", "CannonMadly" })
				Resources.Register("Textures/" + kind + colour + "Body", new Texture2D { name = kind + colour + "Body" });
		}
		Enemy("Stony_Red", typeof(EnemyStony));
		Enemy("Stony_Blue", typeof(EnemyStony));
		foreach (var kind in new[] { typeof(EnemyMulti), typeof(EnemyBlinky), typeof(EnemyFlippy) }) Enemy(kind.Name.Substring(5), kind);
		for (int i = 0; i < 4; i++)
		{
			// The minis are the 4in1's quarters: 4in1_0 top left, 4in1_1 top right, 4in1_2 and 4in1_3 below.
			var quarter = Enemy("4in1_" + i, typeof(Enemy4in1)).GetComponent<BoxCollider>();
			quarter.center = new Vector3(i % 2 == 0 ? -0.2f : 0.2f, i < 2 ? 0.2f : -0.2f, 0);
			quarter.size = new Vector3(0.4f, 0.4f, 1);
		}

		Enemy("DoubleStony", typeof(EnemyDoubleStony)).AddComponent<dog_eyes>(); // its face's sprite sheet
		foreach (var face in new[] { "DoubleStony", "DoubleStonyPunish" }) Resources.Register("Textures/" + face, new Texture2D { name = face });

		var four = Enemy("4in1", typeof(Enemy4in1));
		four.transform.Find("Model").name = "4in1";
		var broken = Model(four.transform, "Re4in1Break", "CreateSmall4in1Enemy", "break");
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
		var model = Model(enemy.transform, "Model", "CheckIfMustLoop", "blink", "hit", "panic", "tornado");
		OpeningScene.Prefab("Body", model.transform, typeof(SkinnedMeshRenderer), typeof(ChangeEnemyTintColor));
		Resources.Register("Enemies/" + name, enemy);
		return enemy;
	}

	/// <summary>A model whose clips each end in a call of `function`.</summary>
	static GameObject Model(Transform parent, string name, string function, params string[] clips)
	{
		var model = OpeningScene.Prefab(name, parent, typeof(Animation), typeof(PlayFBXAnimation));
		foreach (var clip in clips) model.GetComponent<Animation>().AddClip(Clip(clip, function), clip);
		return model;
	}


	/// <summary>A clip of one second whose event at its end calls the given function.</summary>
	static AnimationClip Clip(string name, string function)
	{
		var clip = new AnimationClip { name = name };
		clip.AddEvent(new AnimationEvent { time = clip.length, functionName = function });
		return clip;
	}
}
