/*
 * While its GUITexture is enabled, plays the audio once if the Sound pref is 0, then hides the
 * texture after one second, which also re-arms the sound.
 */
using UnityEngine;

[System.Serializable]
public class HeadshotText : MonoBehaviour{

	private bool playSound = true;
	
	
	public virtual void Update (){
		if(((GUITexture)gameObject.GetComponent(typeof(GUITexture))).enabled)
		{
			DyingSound();
			StartCoroutine(Hide());
		}
	}
	
	public virtual System.Collections.IEnumerator Hide(){
		
		yield return new WaitForSeconds(1);
		((GUITexture)GetComponent(typeof(GUITexture))).enabled = false;
		playSound = true;
	}
	
	public virtual void DyingSound (){
		
		if(playSound && PlayerPrefs.GetInt("Sound") == 0)
		{
			audio.Play();
			playSound=false;
		}
	}
}
