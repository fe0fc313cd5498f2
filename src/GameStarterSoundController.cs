/*
 * Toggle button for either the Music or the Sound preference, chosen by btn_type, where 0 means on
 * and 1 means off. Awake loads the stored value into musicFlag and sets the image and, for Music,
 * the sound object. Releasing the button flips the flag, updates the image and object, then writes
 * the new value back to PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class GameStarterSoundController : MonoBehaviour{
	
	public string btn_type;
	
	public GameObject sound;
	
	public Texture2D onNorml;
	
	public Texture2D offNorml;
	
	public Texture2D onClick;
	
	public Texture2D offClick;
	
	public int musicFlag = 1;
	
	public virtual void Awake (){
		
		// Writing each pref back with its current value makes sure both keys exist; a missing key
		// is stored as 0, which means on.
		PlayerPrefs.SetInt("Music",PlayerPrefs.GetInt("Music"));
		PlayerPrefs.SetInt("Sound",PlayerPrefs.GetInt("Sound"));
		musicFlag = PlayerPrefs.GetInt(btn_type);
		
		// 0 means on; each button reads its own pref, Music or Sound, with the same images.
		if(musicFlag == 0)
		{
			if(btn_type == "Music")
				sound.SetActive(true);
			guiTexture.texture = onNorml;
		}
		else
		{
			if(btn_type == "Music")
				sound.SetActive(false);
			guiTexture.texture = offNorml;
		}
	}
	
	public virtual void OnMouseDown (){
		if(musicFlag == 0)
			guiTexture.texture = onClick;
		else
			guiTexture.texture = offClick;
	}
	
	public virtual void OnMouseUp (){
		if(musicFlag == 1)
		{
			guiTexture.texture = onNorml;
			if(btn_type == "Music")
				sound.SetActive(true);
			musicFlag = 0;
		}
		else
		{
			guiTexture.texture = offNorml;
			if(btn_type == "Music")
				sound.SetActive(false);
			musicFlag = 1;
		}
		
		action_perform_on_btns();
	}
	public virtual void action_perform_on_btns (){
		if(btn_type == "Music")
			PlayerPrefs.SetInt("Music",musicFlag);
		if(btn_type == "Sound")
			PlayerPrefs.SetInt("Sound",musicFlag);
	}
	
	public virtual void Start (){
	
	}
	
    public virtual void Update (){
	
	}

	public virtual void Main (){
		
	}
}
