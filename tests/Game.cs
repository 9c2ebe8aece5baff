// Test helpers: a fresh engine and fresh game statics for each test, the opening scene, and frames.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	/// <summary>Resets the engine and every static of the game's scripts, as a new launch would.</summary>
	public static void Reset()
	{
		Engine.Reset();
		foreach (var type in typeof(ProjectReferenceClass).Assembly.GetTypes().Concat(typeof(iTween).Assembly.GetTypes()))
		{
			if (type.IsGenericTypeDefinition) continue;
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
	}

	/// <summary>A fresh launch: the opening scene that the start builds, run for the given frames.</summary>
	public static GameObject Launch(int frames = 10)
	{
		Reset();
		OpeningScene.Build();
		Engine.RunFrames(frames);
		return OpeningScene.ScriptsHolder;
	}

	public static void Tap(string name)
	{
		Assert.True(Engine.Tap(name), "nothing to tap named " + name);
		Engine.RunFrames(2);
	}

	public static void Key(KeyCode key)
	{
		Input.QueueKeyPress(key);
		Engine.RunFrames(2);
	}

	/// <summary>Whether an active object of that name is in the scene.</summary>
	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>The sounds that start from now on, as the start prints them.</summary>
	public static System.Collections.Generic.List<string> Sounds()
	{
		var sounds = new System.Collections.Generic.List<string>();
		Engine.SoundPlayed += sounds.Add;
		return sounds;
	}

	public static void NoExceptions() { Assert.Empty(Engine.Exceptions); }
}
