using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, each time on an empty save folder, and keeps the names of the
// scenes loaded since.
static class Play
{
	public static List<string> Loaded = new List<string>();

	public static void Start(string scene = "Splash", Game saved = null)
	{
		Console.SetError(TextWriter.Null);
		Console.SetOut(TextWriter.Null);
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		if (saved != null) {
			SaveLoad.Save(saved);
		}
		UserAccountManager.AssignValue(new Game());
		Loaded.Clear();
		Host.Start(scene);
		SceneManager.sceneLoaded += (loaded, mode) => Loaded.Add(loaded.name);
		Engine.Step();
	}

	// The save that CharacterNew's Ok makes for a new character of that gender.
	public static Game NewCharacter(int gender = 1)
	{
		Start("CharacterNew");
		if (gender == 2) {
			Host.Click("Switch");
		}
		Host.Click("Ok");
		Engine.Step();
		Engine.Step();
		return UserAccountManager.GetDataFresh();
	}

	// A scene entered via Loader, as the menu and the boards do, with a new character's save
	// changed as the test needs.
	public static void Enter(string scene, Action<Game> change = null)
	{
		Game save = NewCharacter();
		if (change != null) {
			change(save);
		}
		SaveLoad.Save(save);
		UserAccountManager.AssignValue(save);
		UserAccountManager.AssignScene(scene);
		SceneManager.LoadScene("Loader");
		Engine.Run(0.1f);
	}

	public static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
