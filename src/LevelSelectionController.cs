/*
 * Level-select button. Pressing shows the selected image, and releasing runs the action and then
 * restores the normal image. "back" turns off the story flag and loads the Story scene. "play"
 * hides the banner ad and loads "Map_" plus the CurrentLevel pref. Both tell the LoadingObject the
 * level name first and then ask it to load.
 */
using UnityEngine;

[System.Serializable]
public class LevelSelectionController : MonoBehaviour{
	
	public string btn_type;
	public GUITexture BtnGuiTexture;
	public Texture2D normalBtnImage;
	public Texture2D SelecterBtnImage;
	public GameObject loading;
	public GameObject play;
	
	public virtual void Start (){
		// DontRequireReceiver only covers a missing method; an object named AdsController must
		// exist, or Find returns null and the call fails.
		GameObject.Find("AdsController").SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
		BtnGuiTexture.texture = normalBtnImage;
	}
		
	public virtual void OnMouseExit (){
		BtnGuiTexture.texture = normalBtnImage;
	}
	
	public virtual void OnMouseDown (){
		BtnGuiTexture.texture = SelecterBtnImage;
	}
	
	public virtual void OnMouseUp (){
		action_perform_on_btns();
		BtnGuiTexture.texture = normalBtnImage;
	}
	
	public virtual void action_perform_on_btns (){
		GameObject loadingObject;
		if(btn_type == "back")
		{
			GameStarter.showStory = false;
			loadingObject = GameObject.Find("LoadingObject");
			loadingObject.gameObject.SendMessage("SetLevelName","Story");
			loadingObject.gameObject.SendMessage("LoadNextLevel");
		}
		
		if(btn_type == "play")
		{
			GameObject.Find("AdsController").SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
			// With CurrentLevel 2 this builds "Map_2".
			var levelString = "Map_" + PlayerPrefs.GetInt("CurrentLevel");
			loadingObject = GameObject.Find("LoadingObject");
			loadingObject.gameObject.SendMessage("SetLevelName",levelString);
			loadingObject.gameObject.SendMessage("LoadNextLevel");
		}
	}

	public virtual void Main (){
		
	}
}
