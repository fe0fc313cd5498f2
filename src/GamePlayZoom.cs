/*
 * Touch-driven zoom toggle drawn as a GUITexture. A touch that begins over it shows the pressed
 * image for the current state. A touch that ends over it flips zoomFlag (1 = On), swaps to the
 * matching idle image, and inverts the shared WeaponScript.aimPressed when btn_type is "Zoom".
 */
using UnityEngine;

[System.Serializable]
public class GamePlayZoom : MonoBehaviour{
	
	public string btn_type;
	public Texture2D OnNorml;
	public Texture2D OnClick;
	public Texture2D OffNorml;
	public Texture2D OffClick;
	
	
	public int zoomFlag = 1;
	
	public virtual void Awake (){
		zoomFlag = 1;
		if(zoomFlag == 1)
			guiTexture.texture = OnNorml;
		else
			guiTexture.texture = OffNorml;
	}
	
    public virtual void Update (){
		if(Input.touches.Length > 0)
		{
			// Every touch is checked, so two fingers ending on the button in the same frame toggle
			// it twice.
			for(int i=0;i<Input.touchCount;i++)
			{
		     	if(guiTexture.HitTest(Input.GetTouch(i).position))
				{
		      		if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						if(zoomFlag == 1)
							guiTexture.texture = OnClick;
						else
							guiTexture.texture = OffClick;
					}
					
		      		if(Input.GetTouch(i).phase == TouchPhase.Ended)
				  	{
						if(zoomFlag == 0)
						{
							guiTexture.texture = OnNorml;
							zoomFlag = 1;
						}
						else
						{
							guiTexture.texture = OffNorml;
							zoomFlag = 0;
						}
				     	ActionContorlSinglePress();
				     }
				}
			}
		}
	}
	
	public virtual void ActionContorlOnLongPress (){
	
	}
	
	public virtual void ActionContorlSinglePress (){
		if(btn_type == "Zoom")
		WeaponScript.aimPressed = !  WeaponScript.aimPressed;
	}
}
