using System;
using UnityEngine;

[System.Serializable]public 
partial class ChangeCameraPositions : MonoBehaviour
{
	
	[HideInInspector]
	public int Position = 0;
	/// <summary>
	/// Last valid index, so each of the three arrays needs at least three entries.
	/// </summary>
	private int TotalPositions = 2;
	
	public GameObject[] envoirnments;
	public Vector3[] cameraPositions;
	public Vector3[] cameraRotations;
	public GameObject Controls;
	public GameObject skipBtn;



	public virtual void Start () {
		GameObject.FindGameObjectWithTag("AddController").SendMessage("ShowAdmobeBanner");			
		// Back from level selection, the story is skipped and the menu shows at once.
		if(!GameStarter.showStory)
			EnableControls();
	}
	public virtual void Update () {
		if(Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	
	/// <summary>
	/// Position starts at 0, so calls one and two show scenes 1 and 2; every later call enables the
	/// controls.
	/// </summary>
	public virtual void ChangePosition () {

		
		Position++;
		
		if(Position > TotalPositions)
			EnableControls();
		
		if (Position <= TotalPositions) {
			ActivateEnvoirnments(Position);
			ChangeCameraPosition(Position);
			ChangeCameraRotation(Position);
		} 
	}
	
	public virtual void ActivateEnvoirnments (int position) {
		// Only the chosen scene stays active; all others are switched off.
		for (int i = 0; i <= TotalPositions; i++) {
			if (i == position)
				envoirnments[i].SetActive(true);
			else
				envoirnments[i].SetActive(false);
		}
	}
	
	public virtual void ChangeCameraPosition (int position) {
		gameObject.transform.position = cameraPositions[position];
	}
	public virtual void ChangeCameraRotation (int position) {
		gameObject.transform.eulerAngles = cameraRotations[position];
	}

	public virtual void HideLastStory (){
		// Turns off components rather than the scene object, so the last scene stays active.
		Transform story = envoirnments[TotalPositions].transform.FindChild("story_3");
		
		((GUITexture)story.GetComponent(typeof(GUITexture))).enabled = false;
		((Fader)story.GetComponent(typeof(Fader))).enabled = false;
		
		Transform storyTxt = envoirnments[TotalPositions].transform.FindChild ("Text_3");
		
		((GUIText)storyTxt.GetComponent(typeof(GUIText))).enabled = false;
		((AudioSource)storyTxt.GetComponent(typeof(AudioSource))).enabled = false;
	}

	/// <summary>
	/// Shows the menu over the last story scene. Position goes past the last scene, so later fade
	/// peaks only call this again.
	/// </summary>
	public virtual void EnableControls () {
		Position = TotalPositions + 1;
		ActivateEnvoirnments(TotalPositions);
		ChangeCameraPosition(TotalPositions);
		ChangeCameraRotation(TotalPositions);
		HideLastStory();
		Controls.SetActive(true);
		skipBtn.SetActive(false);
	}

}
