using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, each time on an empty save folder.
static class Play
{
	public static void Start(string scene = "Splash")
	{
		Console.SetError(TextWriter.Null);
		Console.SetOut(TextWriter.Null);
		string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		UserAccountManager.AssignValue(new Game());
		Host.Start(scene);
	}

	// A new character made in CharacterNew, landing in MainMenu.
	public static void NewCharacter(int gender = 1)
	{
		Start("CharacterNew");
		if (gender == 2) {
			Host.Click("Switch");
		}
		Host.Click("Ok");
		Engine.Step();
		Engine.Step();
	}

	// A new character, then the scene via Loader as the menu's entries and boards do.
	public static void Enter(string scene, Action<Game> change = null)
	{
		NewCharacter();
		Game save = UserAccountManager.GetDataFresh();
		if (change != null) {
			change(save);
		}
		UserAccountManager.AssignValue(save);
		UserAccountManager.AssignScene(scene);
		SceneManager.LoadScene("Loader");
		Engine.Run(0.1f);
	}

	public static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
