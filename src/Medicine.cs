/*
 * A pickup: when a Player-tagged collider enters its trigger, it refills that player's
 * PlayerHealth, plays its own AudioSource and destroys itself once the clip ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Medicine : MonoBehaviour
{
	private GameObject player;

	public virtual void Start()
	{
		player = GameObject.FindWithTag("Player");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			other.gameObject.GetComponent<PlayerHealth>().Medicine();
			StartCoroutine(PlaySound());
		}
	}

	public virtual IEnumerator PlaySound()
	{
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();
		// Waiting for the clip's length keeps the destroy from cutting off the sound.
		yield return new WaitForSeconds(audio.clip.length);
		DestroyObj();
	}

	public virtual void DestroyObj()
	{
		Destroy(gameObject);
	}
}
