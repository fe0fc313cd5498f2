/*
 * Mouse-event version of the zoom toggle. Pressing shows the pressed image for zoomFlag (1 = On).
 * Releasing flips the flag and idle image and, for btn_type "Zoom", inverts
 * WeaponScript.aimPressed. InitializeZoomController returns the button and the aim state to their
 * starting values together.
 */
using UnityEngine;

[System.Serializable]
public class GamePlayZoomController : MonoBehaviour{
	
	public string btn_type;
	public GUITexture BtnGuiTexture;
	public Texture2D onNorml;
	public Texture2D onClick;
	public Texture2D offNorml;
	public Texture2D offClick;
	
	public int zoomFlag = 1;
	
	public virtual void Awake (){
		zoomFlag = 1;
		if(zoomFlag == 1)
			guiTexture.texture = onNorml;
		else
			guiTexture.texture = offNorml;
	}
	
	public virtual void OnMouseDown (){
		if(zoomFlag == 1)
			guiTexture.texture = onClick;
		else
			guiTexture.texture = offClick;
	}
	
	public virtual void OnMouseUp (){
		if(zoomFlag == 0)
		{
			guiTexture.texture = onNorml;
			zoomFlag = 1;
		}
		else
		{
			guiTexture.texture = offNorml;
			zoomFlag = 0;
		}
		
		action_perform_on_btns();
	}
	
	public virtual void action_perform_on_btns (){
		if(btn_type == "Zoom")
		WeaponScript.aimPressed = !  WeaponScript.aimPressed;
	}
	
	public virtual void InitializeZoomController (){
		Debug.Log("initialized");
		// Re-running Awake resets zoomFlag to 1 and the On image; the scope is put back to match.
		Awake();
		WeaponScript.aimPressed = false;
	}
}
