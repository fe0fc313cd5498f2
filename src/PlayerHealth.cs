/*
 * Keeps the player's health, starting at 100, and shows it on a GUI texture bar and a text label.
 * Damage subtracts hits unless NotHitWhenProne is set and shows blood effects. At zero it hides
 * the controls and reports a failed wave to any WaveManager. Medicine resets health to 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PlayerHealth : MonoBehaviour
{
	private float health;

	public GameObject healthBar;

	public Texture[] healthBarList;

	public GameObject bloodSplash;

	public bool showBloodSplash;

	public GameObject bloodScreen;

	public bool showBloodScreen;

	public GameObject controls;

	public Text HealthText;

	[HideInInspector]
	public bool NotHitWhenProne;

	public PlayerHealth()
	{
		health = 100;
	}

	public virtual void Start()
	{
		// Index 10 is the full bar, so healthBarList needs at least 11 entries, one for each ten
		// points of health.
		healthBar.gameObject.GetComponent<GUITexture>().texture = healthBarList[10];
	}

	public virtual void Update()
	{
		if (!(health <= 0))
		{
			ChangeHealthbarImage();
		}
		else if (!(health > 0))
		{
			healthBar.gameObject.GetComponent<GUITexture>().texture = healthBarList[0];
		}
	}

	public virtual void ChangeHealthbarImage()
	{
		string text = health.ToString();
		// Dropping the last digit maps health to tens: 100 gives "10", 55 gives "5", and a single
		// digit such as 5 gives "0".
		text = text.Length > 1 ? text.Remove(text.Length - 1) : "0";
		healthBar.gameObject.GetComponent<GUITexture>().texture = healthBarList[int.Parse(text)];
	}

	public virtual void Damage(int damageAmount)
	{
		// Once dead, further hits change nothing, so the death is handled only once.
		if (health <= 0)
			return;
		if (!NotHitWhenProne)
		{
			health -= damageAmount;
			HealthText.text = health.ToString();
			StartCoroutine(BloodSplash());
		}
		// The player dies once health reaches 0.
		if (health <= 0)
		{
			controls.SetActive(false);
			HealthText.text = "0";
			PlayerDie();
		}
	}

	public virtual void Medicine()
	{
		Debug.Log("Got medicine");
		Debug.Log("b: " + health);
		health = 100;
		HealthText.text = health.ToString();
		Debug.Log("a: " + health);
	}

	public virtual IEnumerator BloodSplash()
	{
		// The splash and the screen run one after the other, so with both shown the effect lasts 2
		// seconds.
		if (showBloodSplash)
		{
			bloodSplash.SetActive(true);
			yield return new WaitForSeconds(1.5f);
			bloodSplash.SetActive(false);
		}
		if (showBloodScreen)
		{
			bloodScreen.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			bloodScreen.SetActive(false);
		}
	}

	public virtual void PlayerDie()
	{
		if (FindObjectOfType(typeof(WaveManager)))
		{
			StartCoroutine(((WaveManager)FindObjectOfType(typeof(WaveManager))).ActionToPerformAfterWaveOver(false));
		}
	}
}
