/*
 * Shows the selected weapon's picture: every frame it sets GunDisplay's texture and scale from
 * WeaponManager.index, with a separate texture and width scale for each of indexes 0 to 2. Any
 * other index leaves the display as it was.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowSelectedGun : MonoBehaviour
{
	private WeaponManager weaponManager;

	public GameObject GunDisplay;

	public Texture Weapon0;

	public Texture Weapon1;

	public Texture Weapon2;

	private Texture currentWeapon;

	private float fixSize;

	public virtual void Awake()
	{
		weaponManager = GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
	}

	public virtual void Start()
	{
		// Integer division: a screen 1280 pixels wide gives 1280/3 = 426, then 4.
		fixSize = Screen.width / 3 / 100;
	}

	public virtual void Update()
	{
		if (weaponManager.index == 0)
		{
			GunDisplay.gameObject.GetComponent<GUITexture>().texture = Weapon0;
			GunDisplay.gameObject.transform.localScale = new Vector3(0.04573914f, 0.04009885f, 1.590164f);
		}
		else if (weaponManager.index == 1)
		{
			GunDisplay.gameObject.GetComponent<GUITexture>().texture = Weapon1;
			GunDisplay.gameObject.transform.localScale = new Vector3(0.06198259f, 0.04009885f, 1.590164f);
		}
		else if (weaponManager.index == 2)
		{
			GunDisplay.gameObject.GetComponent<GUITexture>().texture = Weapon2;
			GunDisplay.gameObject.transform.localScale = new Vector3(0.06051688f, 0.04009885f, 1.590164f);
		}
	}
}
