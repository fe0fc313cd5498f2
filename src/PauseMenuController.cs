/*
 * Switches between gameplay and a pause menu: enabling the component hides gameplay and shows the
 * menu, and Resume reverses this and disables the component. GoToMenu and Restart reset time
 * scale, show the loading object and load a scene asynchronously.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenuController : MonoBehaviour {
	
	public GameObject pauseMenu;
	public GameObject player;
	public GameObject WaveEndCamera;
	public GameObject controls;
	public GameObject lights;
	public GameObject pauseBtn;
	public GameObject loading;
	public GameObject ourAddController;
	
	public void OnEnable(){
		SetObjects(false);
	}
	
	public void Start(){
		ourAddController = GameObject.FindGameObjectWithTag("AddController");
	}

	/// <summary>
	/// Passing true shows gameplay and the pause button and hides the menu; false does the
	/// opposite.
	/// </summary>
	public void SetObjects(bool val){
		pauseBtn.SetActive(val);
		pauseMenu.SetActive(!val);
		controls.SetActive(val);
		lights.SetActive(val);
		player.SetActive(val);
	}
	
	public void GoToMenu() {
		Debug.Log("GoToMenu");
		Time.timeScale=1;
		GameStarter.showStory = false;
		loading.SetActive(true);
		Application.LoadLevelAsync("LevelSelect");
		ourAddController.SendMessage("ShowUnity");
	}
	
	public void Restart() {
		Debug.Log("Restart");
		Time.timeScale=1;
		loading.SetActive(true);
		Application.LoadLevelAsync(Application.loadedLevelName);
	}
	
	public void Resume() { 
		Debug.Log("Resume");
		SetObjects(true);
		((PauseMenuController)GetComponent(typeof(PauseMenuController))).enabled = false;
		Time.timeScale=1;
	}
}
