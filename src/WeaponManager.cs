using UnityEngine;

/// <summary>
/// Holds the player's weapons; on a change the next one (wrapping round) becomes the only active
/// one, and index tells ShowSelectedGun which it is.
/// </summary>
[System.Serializable]
public class WeaponManager : MonoBehaviour
{
	public static bool changePressed;
	public GameObject[] weapons;
	public int index;

	public virtual void Update () {
		if (changePressed) {
			changePressed = false;
			index = (index + 1) % weapons.Length;
			for (int i = 0; i < weapons.Length; i++)
				weapons[i].SetActive(i == index);
		}
	}
}
