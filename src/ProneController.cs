/*
 * A toggle button that flips the player's prone input each time it is released. proneFlag 1 means
 * the on textures are used. Pressing shows the click texture of the current state. Release swaps
 * the state and texture together, then toggles FPScontroller.inputProne when btn_type is "Prone".
 */
using System;
using UnityEngine;

[Serializable]
public class ProneController : MonoBehaviour
{
	public string btn_type;

	public GUITexture BtnGuiTexture;

	public Texture2D onNorml;

	public Texture2D onClick;

	public Texture2D offNorml;

	public Texture2D offClick;

	public int proneFlag;

	public ProneController()
	{
		proneFlag = 1;
	}

	public virtual void Awake()
	{
		// Forcing the flag to 1 makes every Awake, including the one called from
		// InitializeProneController, reset the button to on.
		proneFlag = 1;
		if (proneFlag == 1)
		{
			guiTexture.texture = onNorml;
		}
		else
		{
			guiTexture.texture = offNorml;
		}
	}

	public virtual void OnMouseDown()
	{
		if (proneFlag == 1)
		{
			guiTexture.texture = onClick;
		}
		else
		{
			guiTexture.texture = offClick;
		}
	}

	public virtual void OnMouseUp()
	{
		if (proneFlag == 0)
		{
			guiTexture.texture = onNorml;
			proneFlag = 1;
		}
		else
		{
			guiTexture.texture = offNorml;
			proneFlag = 0;
		}
		action_perform_on_btns();
	}

	public virtual void action_perform_on_btns()
	{
		if (btn_type == "Prone")
		{
			GameObject player = GameObject.FindGameObjectWithTag("Player");
			FPScontroller fpsController = player.GetComponent<FPScontroller>();
			fpsController.inputProne = !fpsController.inputProne;
		}
	}

	public virtual void InitializeProneController()
	{
		Debug.Log("initialized");
		Awake();
	}
}
