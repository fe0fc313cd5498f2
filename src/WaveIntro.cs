/*
 * Hides its enemy-tagged direct children at start. Proceed then hides every other direct child,
 * sends SetOnlyPlayingObjects(true) to this object and its ancestors, and brings the enemies back.
 */
using System;
using UnityEngine;

[Serializable]
public class WaveIntro : MonoBehaviour
{
	public virtual void Start()
	{
		setEnemies(val: false);
	}

	public virtual void setEnemies(bool val)
	{
		foreach (Transform child in transform)
		{
			if (child.gameObject.tag == "Enemy")
			{
				child.gameObject.SetActive(val);
			}
		}
	}

	public virtual void setAllOtherFalse()
	{
		foreach (Transform child in transform)
		{
			if (child.gameObject.tag != "Enemy")
			{
				child.gameObject.SetActive(false);
			}
		}
	}

	public virtual void Proceed()
	{
		setAllOtherFalse();
		// DontRequireReceiver keeps this call silent when nothing handles the message.
		transform.SendMessageUpwards("SetOnlyPlayingObjects", true, SendMessageOptions.DontRequireReceiver);
		setEnemies(val: true);
	}

	public virtual void Update()
	{
	}
}
