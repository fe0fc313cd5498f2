/*
 * Map picker shared by the map buttons, each set by btn_type. Start plays or mutes the menu music,
 * marks map 1 available, resets CurrentLevel to 1, shows map 1's details with Play enabled, and
 * hides the locks of maps flagged available. Clicking an unlocked map stores its number in
 * CurrentLevel, enables Play, shows its details and highlights its thumbnail. Clicking a locked
 * map shows its details but hides Play and leaves every thumbnail unhighlighted.
 */
using UnityEngine;

[System.Serializable]
public class MapSelection : MonoBehaviour{
	
	public string btn_type;
	public GameObject Map_1;
	public Texture Map_1_img;
	public Texture Map_1_img_click;
	public Texture Map_1_Details;
	
	
	public GameObject Map_2;
	public Texture Map_2_img;
	public Texture Map_2_img_click;
	public Texture Map_2_Details;
	public GameObject Map_2_Lock;
	
	
	public GameObject Map_3;
	public Texture Map_3_img;
	public Texture Map_3_img_click;
	public Texture Map_3_Details;
	public GameObject Map_3_Lock;
	
	public GameObject instructionDetails;
	
	
	public Texture Coming_Soon;
	
	public GameObject btnPlay;
	public GameObject sound;
	
	
	private bool isMap_1_Available = true;
	private bool isMap_2_Available = false;
	private bool isMap_3_Available = false;

	public virtual void Start (){
		SoundPlay();
		PlayerPrefs.SetInt("Map_1_Available",1);
		// Each time the scene starts, the selection goes back to map 1 to match the details shown
		// just below, whatever was chosen earlier.
		PlayerPrefs.SetInt("CurrentLevel",1);
		
		((GUITexture)instructionDetails.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_1_Details;
		btnPlay.SetActive(true);
		
		CheckLockedLevels();
	}
	
	public virtual void SoundPlay (){
		// Music pref 0 means on, the same meaning the sound toggle button stores.
		if(PlayerPrefs.GetInt("Music") == 0)
			sound.SetActive(true);
		else
			sound.SetActive(false);
	}
	
	public virtual void CheckLockedLevels (){
		// Map 1 has no lock object, so its check does nothing.
		if(PlayerPrefs.GetInt("Map_1_Available") == 1)
		{
		}
			
		// Locks are only ever hidden here; a map whose pref is not 1 keeps its lock as placed in
		// the scene.
		if(PlayerPrefs.GetInt("Map_2_Available") == 1)
			Map_2_Lock.SetActive(false);
		
		if(PlayerPrefs.GetInt("Map_3_Available") == 1)
			Map_3_Lock.SetActive(false);
	}
	
	public virtual void OnMouseEnter (){

	}
		
	public virtual void OnMouseExit (){

	}
	
	public virtual void OnMouseDown (){

	}
	
	public virtual void OnMouseUp (){
		// Each button runs only the branch for its own btn_type, but every branch sets the shared
		// details, Play button and thumbnails, so the last click decides what is shown.
		action_perform_on_btns();
	}
	
	public virtual void action_perform_on_btns (){
		if(btn_type == "Map_1")
		{
			// CurrentLevel is what the level-select play button turns into a "Map_N" scene name.
			PlayerPrefs.SetInt("CurrentLevel",1);
			
			instructionDetails.SetActive(true);
			btnPlay.SetActive(true);
			
			((GUITexture)instructionDetails.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_1_Details;
			Debug.Log("Map_1");
			((GUITexture)Map_1.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_1_img_click;
			((GUITexture)Map_2.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_2_img;
			((GUITexture)Map_3.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_img;
		}
		
		// The else belongs to the availability check, so it runs only for the Map_2 button when
		// that map is locked.
		if(btn_type == "Map_2")
			if(PlayerPrefs.GetInt("Map_2_Available") == 1)
			{
				PlayerPrefs.SetInt("CurrentLevel",2);
				
				instructionDetails.SetActive(true);
				btnPlay.SetActive(true);
				
				((GUITexture)instructionDetails.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_2_Details;
				Debug.Log("Map_2");
				((GUITexture)Map_1.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_1_img;
				((GUITexture)Map_2.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_2_img_click;
				((GUITexture)Map_3.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_img;
			}
			else
			{
				instructionDetails.SetActive(true);
				// A locked map keeps the previous CurrentLevel and hides Play, so it cannot be
				// started from here.
				btnPlay.SetActive(false);
				
				((GUITexture)instructionDetails.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_2_Details;
				Debug.Log("Map_2_Locked");
				((GUITexture)Map_1.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_1_img;
				((GUITexture)Map_2.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_2_img;
				((GUITexture)Map_3.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_img;
			}
		
		// Same as Map_2: the else runs only for the Map_3 button when map 3 is locked.
		if(btn_type == "Map_3")
			if(PlayerPrefs.GetInt("Map_3_Available") == 1)
			{
				PlayerPrefs.SetInt("CurrentLevel",3);
				
				instructionDetails.SetActive(true);
				btnPlay.SetActive(true);
				
				((GUITexture)instructionDetails.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_Details;
				Debug.Log("Map_3");
				((GUITexture)Map_1.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_1_img;
				((GUITexture)Map_2.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_2_img;
				((GUITexture)Map_3.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_img_click;
			}
			else
			{
				instructionDetails.SetActive(true);
				btnPlay.SetActive(false);
				
				((GUITexture)instructionDetails.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_Details;
				Debug.Log("Map_3_Locked");
				((GUITexture)Map_1.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_1_img;
				((GUITexture)Map_2.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture  = Map_2_img;
				((GUITexture)Map_3.gameObject.GetComponent (typeof (GUITexture))).guiTexture.texture = Map_3_img;
			}
	}
	
	public virtual void Main (){
	}
}
