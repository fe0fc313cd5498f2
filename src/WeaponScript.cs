using UnityEngine;

/// <summary>
/// Sits on each weapon, a child of the player's camera. Only the active weapon runs Update, so
/// only it answers the buttons' flags, and it clears each flag it acts on.
/// </summary>
[System.Serializable]
public class WeaponScript : MonoBehaviour
{
	public static bool firePressed;
	public static bool reloadPressed;
	public static bool aimPressed;
	public int bulletsPerClip = 10;
	public int bulletsLeft = 10;
	public float range = 1000;
	public float normalView = 60;
	public float zoomView = 20;
	public AudioClip fireSound;

	public virtual void Update () {
		if (firePressed) {
			firePressed = false;
			Fire();
		}
		if (reloadPressed) {
			reloadPressed = false;
			bulletsLeft = bulletsPerClip;
		}
		Camera.main.fieldOfView = aimPressed ? zoomView : normalView;
	}

	public virtual void Fire () {
		// No rounds left in the magazine, no shot.
		if (bulletsLeft <= 0)
			return;
		bulletsLeft--;
		if (PlayerPrefs.GetInt("Sound") == 0) {
			audio.clip = fireSound;
			audio.Play();
		}
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, range)) {
			GameObject target = hit.collider.gameObject;
			target.SendMessageUpwards(target.tag == "Head" ? "HeadShot" : "BodyShot", true, SendMessageOptions.DontRequireReceiver);
			target.SendMessageUpwards("Hit", SendMessageOptions.DontRequireReceiver);
			target.SendMessageUpwards("Explode", SendMessageOptions.DontRequireReceiver);
		}
	}
}
