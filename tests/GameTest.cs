using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh install: no saved prefs, normal time, the host's output captured.</summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter ();

	protected GameTest ()
	{
		Engine.Prefs.Clear ();
		Engine.Quit = false;
		Time.timeScale = 1;
		Console.SetOut (output);
	}

	protected string Output { get { return output.ToString (); } }

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Host.Run (line);
	}

	protected static T Script<T> () where T : Component { return UnityEngine.Object.FindObjectOfType<T> (); }

	protected static bool Shown (string name) { return GameObject.Find (name) != null; }

	protected static bool Shown (GameObject o) { return o.activeInHierarchy; }
}
