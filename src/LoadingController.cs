using UnityEngine;

/// <summary>
/// On the LoadingObject: level selection names the scene, then asks for it to load behind the
/// loading screen.
/// </summary>
[System.Serializable]
public class LoadingController : MonoBehaviour
{
	public GameObject loadingScreen;
	private string levelName;

	public virtual void SetLevelName (string name) {
		levelName = name;
	}

	public virtual void LoadNextLevel () {
		loadingScreen.SetActive(true);
		Application.LoadLevelAsync(levelName);
	}
}
