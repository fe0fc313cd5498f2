/*
 * Pulses a GUITexture's alpha in an endless loop, also writing GUI.color and GUI.depth. It first
 * fades in from 0.1 to 0.8, then out from 0.8 to 0, then in again from 0.
 */
using UnityEngine;

[System.Serializable]
public class Fader : MonoBehaviour {
	public float fadeSpeed = 0.1f  ;
	public int drawDepth = -1000  ;
	private bool fadeOutController  ;
	private bool fadeInController = true  ;
	private float alphaOut = 0.5f  ;
	private float alphaIn = 0.1f  ;
	/// <summary>
	/// -1 makes FadeOut subtract and FadeIn add fadeSpeed per second; at 0.1, going between 0 and
	/// 0.8 takes about 8 seconds.
	/// </summary>
	private int fadeDir = -1  ;

	public void Start () {
	}

	public void Update () {
		if(fadeOutController){
			FadeOut();
		}

		if(fadeInController){
			FadeIn();
		}
	}

	public void FadeOut () {
		alphaOut += fadeDir * fadeSpeed * Time.deltaTime;
		alphaOut = Mathf.Clamp01(alphaOut);
		
		Color guiColor = GUI.color;
		guiColor.a = alphaOut;
		GUI.color = guiColor;
		GUI.depth = drawDepth;
		GUITexture texture = GetComponent(typeof(GUITexture)) as GUITexture;
		Color textureColor = texture.color;
		textureColor.a = alphaOut;
		texture.color = textureColor;

		if(alphaOut <= 0){
			fadeOutController = false;
			fadeInController = true;
			// Later fade-ins restart from 0, not the initial 0.1.
			alphaIn = 0;
		}
	}

	public void FadeIn () {
		alphaIn -= fadeDir * fadeSpeed * Time.deltaTime;
		alphaIn = Mathf.Clamp01(alphaIn);
		
		Color guiColor = GUI.color;
		guiColor.a = alphaIn;
		GUI.color = guiColor;
		GUI.depth = drawDepth;
		GUITexture texture = GetComponent(typeof(GUITexture)) as GUITexture;
		Color textureColor = texture.color;
		textureColor.a = alphaIn;
		texture.color = textureColor;

		if(alphaIn >= 0.8f){
			fadeInController = false;
			fadeOutController = true;
			alphaOut = 0.8f;
		}
	}
}
