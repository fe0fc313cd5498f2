/*
 * A screen button that runs its btn_type action on mouse release or when a touch over it ends, and
 * shows the click texture while it is pressed. Fire and Change set static flags on WeaponScript
 * and WeaponManager; Pause freezes time and opens the pause menu.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchButtons : MonoBehaviour
{
	public string btn_type;

	public Texture2D OnNorml;

	public Texture2D OnClick;

	public GameObject pauseMenu;

	private bool pauseController;

	public GameObject sound;

	public virtual void Start()
	{
		SoundPlay();
	}

	public virtual void SoundPlay()
	{
		// GetInt returns 0 for a missing key, so music plays until the Music preference is set to
		// another value.
		if (PlayerPrefs.GetInt("Music") == 0)
		{
			sound.SetActive(true);
		}
		else
		{
			sound.SetActive(false);
		}
	}

	public virtual void OnMouseDown()
	{
		guiTexture.texture = OnClick;
	}

	public virtual void OnMouseUp()
	{
		guiTexture.texture = OnNorml;
		ActionContorlSinglePress();
	}

	public virtual void Update()
	{
		if (Input.touches.Length <= 0)
		{
			return;
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (guiTexture.HitTest(Input.GetTouch(i).position))
			{
				if (Input.GetTouch(i).phase == TouchPhase.Stationary)
				{
					guiTexture.texture = OnClick;
				}
				if (Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					guiTexture.texture = OnNorml;
					ActionContorlSinglePress();
				}
			}
		}
	}

	public virtual void ActionContorlOnLongPress()
	{
	}

	public virtual void ActionContorlSinglePress()
	{
		if (btn_type == "Fire")
		{
			Debug.Log("fire.");
			WeaponScript.firePressed = true;
		}
		if (btn_type == "Change")
		{
			WeaponManager.changePressed = true;
		}
		if (btn_type == "Pause")
		{
			Time.timeScale = 0f;
			pauseMenu.SetActive(true);
		}
	}
}
