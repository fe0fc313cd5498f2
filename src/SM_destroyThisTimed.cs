using UnityEngine;
using System;

[System.Serializable]
public class SM_destroyThisTimed : MonoBehaviour
{

	public float destroyTime=5;
	void  Start (){
		// Destruction is scheduled once when the object starts, destroyTime seconds later.
		Destroy(gameObject, destroyTime);
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
}
