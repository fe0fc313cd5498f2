/*
 * Immediate-mode pause menu. While hidden, it locks the cursor and draws a Pause button. PauseGame
 * toggles the menu, which unlocks the cursor and offers RESUME and QUIT, each playing menuSound.
 * ShowMessage passes text to the LabelText found on the same object in Start.
 */
using UnityEngine;

[System.Serializable]
public class GameUI : MonoBehaviour{
	public GUISkin skin;
	private bool showmainmenu = false;
	public LabelText TextLabel;
	public AudioClip menuSound;
	public virtual void Start (){
		if(GetComponent(typeof(LabelText)))
			TextLabel = (LabelText)GetComponent(typeof(LabelText));
	}
	
    public virtual void Update (){

	}
	
	public virtual void PauseGame (){
		if(!showmainmenu)
			showmainmenu = true;
		else
			showmainmenu = false;
	}
	public virtual void OnGUI (){
		
		if(skin)
			GUI.skin = skin;
		
		// The first size and alignment pair is overwritten straight away, so labels start each
		// pass at size 15, left-aligned; the open menu raises the size to 25.
		skin.label.fontSize = 25;
		skin.label.alignment = TextAnchor.UpperLeft;
		
		skin.label.fontSize = 15;
		skin.label.alignment = TextAnchor.UpperLeft;
		
		if(showmainmenu)
		{
			GUI.Box(new Rect(0,Screen.height / 2-60,Screen.width,180),"Mainmenu");
			Screen.lockCursor = false;
			skin.label.fontSize = 25;
	
			if(GUI.Button(new Rect(Screen.width/2-150,Screen.height / 2, 300, 40), "RESUME"))
			{
				AudioSource.PlayClipAtPoint(menuSound,Vector3.zero);
				showmainmenu = false;
			}
			
			if(GUI.Button(new Rect(Screen.width/2-150,Screen.height / 2+50, 300, 40), "QUIT"))
			{
				AudioSource.PlayClipAtPoint(menuSound,Vector3.zero);
				showmainmenu = false;
				Application.Quit();
			}
	
		}
		else
		{
			Screen.lockCursor = true;
			if(GUI.Button(new Rect(Screen.width / 2 - 100,20, 200, 30), "Pause"))
				PauseGame();
		}
	}
	
	public virtual void ShowMessage (string text, float time){
		TextLabel.DrawTextCenterScreen(text,time);
	}
}
