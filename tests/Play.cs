using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes fresh for each test and plays them as a player would.</summary>
static class Play
{
	static Play () { Scenes.Register(); }

	/// <summary>The scene loaded anew, with PlayerPrefs cleared and then set from prefs; no frame run yet.</summary>
	public static void Fresh (string scene, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		Time.timeScale = 1;
		Host.Quit = false;
		Host.Logs.Clear();
		GameStarter.showStory = true;
		ChangePositionController.index = 1;
		WeaponScript.firePressed = WeaponScript.reloadPressed = WeaponScript.aimPressed = WeaponManager.changePressed = false;
		Host.Load(scene);
	}

	/// <summary>Map_1 at the level given, run for a frame.</summary>
	public static void Level (int level, params (string key, int value)[] prefs)
	{
		Fresh("Map_1", prefs.Append(("CurrentLevel", level)).ToArray());
		Host.Frame();
	}

	public static GameObject Find (string path) { return GameObject.Find(path); }
	public static T Get<T> (string path) { return Find(path).GetComponent<T>(); }
	public static bool Logged (string line) { return Host.Logs.Contains(line); }
	public static string Texture (string path) { return Get<GUITexture>(path).texture.name; }
	public static string Text (string path) { return Get<UnityEngine.UI.Text>(path).text; }

	/// <summary>Turns the player's camera to the target and presses Fire.</summary>
	public static void Shoot (string target, int times = 1)
	{
		Camera.main.transform.LookAt(Find(target).transform);
		for (int i = 0; i < times; i++) Host.Click("Fire");
	}

	/// <summary>Two shots on each enemy of the first wave, then the wave-end screen.</summary>
	public static void ClearFirstWave ()
	{
		foreach (string enemy in new[] { "Enemy_1", "Enemy_2", "Enemy_3" }) Shoot(enemy, 2);
		Host.Run(3);
	}
}
