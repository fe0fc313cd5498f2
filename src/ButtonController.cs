/*
 * Button handlers: pause freezes time, shows the pause menu and sends ShowChartboost to the tagged
 * object; quit either exits or returns to the wave-end menu; the rest open store pages.
 */
using UnityEngine;

[System.Serializable]public 
class ButtonController : MonoBehaviour
{
	
	public GameObject pauseMenu;
	public GameObject quitMenu;
	public GameObject waveEndMenu;
	public GameObject ourAddController;

	/// <summary>
	/// PauseBtnPressed uses this lookup, so it needs Start to have run and an AddController-tagged
	/// object to exist.
	/// </summary>
	public virtual void Start() {
		//For controlling admobe banners and chartboost ads
		ourAddController = GameObject.FindGameObjectWithTag("AddController");
	}
	public virtual void Update() {
	}
	
	
	public virtual void PauseBtnPressed() {
		// A time scale of 0 freezes scaled time, which halts gameplay while paused.
		Time.timeScale = 0;
		pauseMenu.SetActive(true);
		((PauseMenuController)GetComponent (typeof(PauseMenuController))).enabled = true;
		
		//for chartboost ad
		ourAddController.SendMessage("ShowChartboost");	
	}
	public virtual void QuitYES()
	{
		Debug.Log("quit");
		Application.Quit();
	}
	public virtual void QuitNO()
	{
		quitMenu.SetActive(false);
		waveEndMenu.SetActive(true);
	}
	public virtual void Rate ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.BountyKillerCrimeCity");
	}
	public virtual void Game_1_Link ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.CommandoTerroristShootout");
	}
	public virtual void Game_2_Link ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.Modren.Ultimae.Sniper");
	}
}
