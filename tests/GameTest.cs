// Drives the game through the example's scenes and the host, as a player would; every test starts
// from a clean engine, no PlayerPrefs and the scripts' statics at their first values.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset(typeof(gameConfigs).Assembly);
		Scenes.Register();
	}

	/// <summary>Starts at Loading, as the game does, then loads the scene and runs its first frame.</summary>
	protected static void Play(string scene)
	{
		Host.Load("Loading");
		Host.Frame();
		if (scene != "Loading") Do("load " + scene, "wait 0.02");
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	protected static GUITexture Tex(string name) { return GameObject.Find(name).guiTexture; }

	protected static int Logged(string text) { return Host.log.Count(line => line.Contains(text)); }

	protected static void Scene(string name) { Assert.Equal(name, Application.loadedLevelName); }
}
