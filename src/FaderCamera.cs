/*
 * Loops a full-screen overlay fade from OnGUI. The texture's alpha falls from 1 to 0.1, then rises
 * to 0.7. It then asks the ChangeCameraPositions on the same object to change position and falls
 * again from 0.7, without end. Two flags pick which phase runs on each GUI call. Each phase hands
 * off to the other by swapping the flags and setting the other phase's starting alpha.
 */
using UnityEngine;

[System.Serializable]
public class FaderCamera : MonoBehaviour{
	public Texture2D fadeTexture;
	public float fadeSpeed = 0.2f;
	public int drawDepth = -1000;

	private bool fadeOutController = true;
	bool fadeInController = false;
	private float alphaOut = 1;
	private float alphaIn;
	private int fadeDir = -1;

	public virtual void OnGUI() 
	{
		if (fadeOutController == true)
			FadeOut ();

		if (fadeInController == true)
			FadeIn ();
	}

	public virtual void Start (){
	
	}

	public virtual void FadeOut()
		{

		// fadeDir is -1, so at fadeSpeed 0.2 alpha drops 0.2 per second; falling from 0.7 to 0.1
		// takes about 3 seconds.
		alphaOut += fadeDir * fadeSpeed * Time.deltaTime;
		alphaOut = Mathf.Clamp01(alphaOut);

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alphaOut);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);

		if(alphaOut <= 0.1f)
		{
			fadeOutController = false;
			fadeInController = true;
			alphaIn = 0.1f;
		}
	}

	public virtual void FadeIn()
	{
		// Subtracting fadeDir makes this rise, so going from 0.1 to 0.7 also takes about 3 seconds
		// at the default speed.
		alphaIn -= fadeDir * fadeSpeed * Time.deltaTime;
		alphaIn = Mathf.Clamp01(alphaIn);

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alphaIn);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);

		if(alphaIn >= 0.7f)
		{
			StartCoroutine(GivePauseAndChangeCamera());
			fadeInController = false;
			fadeOutController = true;
			alphaOut = 0.7f;
		}
	}
	public virtual System.Collections.IEnumerator GivePauseAndChangeCamera()
	{
		ChangeCameraPositions cameraChange = (ChangeCameraPositions)GetComponent(typeof(ChangeCameraPositions));
		cameraChange.ChangePosition();
		yield return new WaitForSeconds(1.0f);
	}

}
