using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine with the example's scenes registered.</summary>
public abstract class GameTest
{
	protected GameTest() { Scenes.Register(); }

	/// <summary>The first object of that name in the loaded scene, active or not.</summary>
	protected static GameObject Named(string name) { return Engine.Objects.First(g => g.name == name); }
	protected static string Clip(string name) { return Named(name).GetComponent<Animation>().playing; }
	protected static int Logged(string line) { return Engine.log.Count(l => l == line); }
	protected static bool Shown(string name) { return Named(name).activeInHierarchy; }

	protected static void MoveTo(string name, float x, float z)
	{
		Named(name).transform.position = new Vector3(x, 0, z);
	}

	/// <summary>Starts a level the way the level buttons do, and runs its first frame.</summary>
	protected static void Play(int level)
	{
		PlayerPrefs.SetInt("levelNumber", level);
		Engine.Load("GamePlayScene");
		Scenes.Wait(Scenes.Frame);
	}
}
