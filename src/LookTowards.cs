using UnityEngine;

[System.Serializable]
public class LookTowards : MonoBehaviour{
	public GameObject Target;
	public float RotationSpeed;
	public Quaternion _lookRotation;
	public Vector3 _direction;
	public Vector3 adVector;
	
	
	public virtual void Update (){
		// The direction points from the target towards this object, so LookRotation turns it to
		// face away from the target unless adVector changes that.
		_direction = (transform.position - Target.gameObject.transform.position).normalized;
        //create the rotation we need to be in to look at the target
        _lookRotation = Quaternion.LookRotation(_direction + adVector);
    
        //rotate us over time according to speed until we are in the required rotation
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * RotationSpeed);
	}
	public virtual void StopLooking (){
		((LookTowards)gameObject.GetComponent(typeof(LookTowards))).enabled = false;
	}
	
	/// <summary>
	/// Disabling this sends Resume and enabling it sends Pause to other scripts on the object, so
	/// looking and their work take turns.
	/// </summary>
	public virtual void OnDisable (){
		gameObject.transform.SendMessage("Resume",SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void OnEnable (){
		gameObject.transform.SendMessage("Pause",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main (){
	}
}
