/*
 * Mutes sounds while the stored "Sound" preference is 1. The assigned guns are muted once at
 * Start. Objects tagged Enemy, Medicine, Metal or Heli are muted every frame, so objects that
 * appear later are muted too. Nothing here turns those AudioSources back on.
 */
using UnityEngine;

[System.Serializable]
public class GameSoundManager : MonoBehaviour{
	public GameObject[] guns;
	
	private GameObject[] enemies;
	private GameObject[] medicines;
	private GameObject[] metals;
	private GameObject[] heli;
	public virtual void Start (){
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			foreach(GameObject gun in guns)
			{
				((AudioSource)gun.gameObject.GetComponent(typeof(AudioSource))).enabled = false;
			}
		}
	}
	
    public virtual void Update (){
		if(PlayerPrefs.GetInt("Sound") == 1)
		{
			// The tag searches run again every frame while sound is off, which costs one scene
			// search per tag per frame.
			enemies = GameObject.FindGameObjectsWithTag("Enemy");
			foreach(GameObject enemy in enemies)
			{
				((AudioSource)enemy.gameObject.GetComponent(typeof(AudioSource))).enabled = false;
			}
			
			medicines = GameObject.FindGameObjectsWithTag("Medicine");
			foreach(GameObject medicine in medicines)
				((AudioSource)medicine.gameObject.GetComponent(typeof(AudioSource))).enabled = false;
			
			metals = GameObject.FindGameObjectsWithTag("Metal");
			// Only Metal objects are checked for an AudioSource before the cast; the other groups
			// cast directly.
			foreach(GameObject metal in metals)
				if(metal.gameObject.GetComponent(typeof(AudioSource)))
					((AudioSource)metal.gameObject.GetComponent(typeof(AudioSource))).enabled = false;
			
			heli = GameObject.FindGameObjectsWithTag("Heli");
			foreach(GameObject helicopter in heli)
				((AudioSource)helicopter.gameObject.GetComponent(typeof(AudioSource))).enabled = false;
		}
	}
}
