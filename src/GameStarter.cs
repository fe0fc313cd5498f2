using UnityEngine;

/**
 * Game starter is attached to menu icons
 * Depending on button type player will be redirected to different website or levels
 */

[System.Serializable]
public class GameStarter : MonoBehaviour{
	
	public string btn_type;
	public GUITexture BtnGuiTexture;
	public Texture2D normalBtnImage;
	public Texture2D SelecterBtnImage;
	public GameObject Music_Player;
	
	/**
 	  * Story is flagged off once the player goes back from level selection
 	 */
	public static bool showStory = true; 
	
	/**
 	  * Music player is disabled when music is switched off
 	 */	
	public virtual void Awake (){
		CheckMusicPlayer();
	}
	
	/**
 	  * Initial level
	 */
	
	public virtual void Start (){
		// Every time the menu scene starts, the chosen level goes back to 1.
		PlayerPrefs.SetInt("CurrentLevel",1);
	}

	public virtual void Update (){
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	public virtual void CheckMusicPlayer (){
		Debug.Log("Music: " + PlayerPrefs.GetInt("Music"));
		// Music is stored as 1 for off and 0 for on, so the player is hidden when the value is 1.
		if(PlayerPrefs.GetInt("Music") == 1)
			Music_Player.SetActive(false);
		else
			Music_Player.SetActive(true);
	}
	
	public virtual void OnMouseEnter (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}
	
	public virtual void OnMouseExit (){
		BtnGuiTexture.texture = normalBtnImage;
	}
	
	public virtual void OnMouseDown (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}
	
	/// <summary>
	/// The action runs before the image is reset, so a scene load here may come before the reset
	/// has any effect.
	/// </summary>
	public virtual void OnMouseUp (){
		action_perform_on_btns();
		BtnGuiTexture.texture = normalBtnImage;
	}
	
	public virtual void action_perform_on_btns (){
		// The checks are separate ifs, not else-if, but btn_type can match only one of them.
		if(btn_type == "Play")
		{
            Debug.Log("Play");
			// Goes to level selection directly by scene name, so a scene called LevelSelect must
			// be in the build.
			Application.LoadLevel("LevelSelect");
		}
		if(btn_type == "More")
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
		if(btn_type == "Rate")
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.CommandoTerroristShootout");
		if(btn_type == "Skip")
		{
			((ChangeCameraPositions)FindObjectOfType(typeof(ChangeCameraPositions))).EnableControls();
		}
	}

	public virtual void Main (){
		
	}
}
