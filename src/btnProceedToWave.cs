using UnityEngine;
using System;
[System.Serializable]
public class btnProceedToWave : MonoBehaviour
{
	
	// Use this for initialization
	public string btn_type;
	void  Start (){
	
	}
	
	// Update is called once per frame
	void  Update (){
		
	}
	
	void  OnMouseEnter (){
		
	}
	
	void  OnMouseExit (){
		
	}
	
	void  OnMouseDown (){
		
	}
	
	/// <summary>
	/// The action fires on release, not on press.
	/// </summary>
	void  OnMouseUp (){
		action_perform_on_btns();
	}
	void action_perform_on_btns(){
		
		// Only the "btn_proceed" type sends Proceed; DontRequireReceiver avoids an error when no
		// parent handles it.
		if(btn_type=="btn_proceed")
			transform.SendMessageUpwards("Proceed",SendMessageOptions.DontRequireReceiver);
	}
}
