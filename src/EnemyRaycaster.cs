/*
 * Aims this object at target while it is within Range and reports line of sight up the hierarchy.
 * When a ray toward the target first hits an object tagged Player, it sends Firing and
 * ShootingAvailable(true), which Enemy receives; out of range it sends Idle and
 * ShootingAvailable(false). The parent's LookTowards is switched on and off with these unless
 * alwaysLookTowards is set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyRaycaster : MonoBehaviour {
	public GameObject target  ;
	public int Range  ;
	/// <summary>
	/// A layer bitmask passed to Physics.Raycast; 0 matches no layers.
	/// </summary>
	public int layerMask  ;
	public bool isRayhit  ;
	public float speed = 50  ;
	public RaycastHit hit  ;
	public bool alwaysLookTowards  ;
	public RaycastHit hitt  ;

	public void Start () {
	}

	public void Update () {
		float distance = Vector3.Distance(target.transform.position, gameObject.transform.position);

		if(distance < Range){ 
		
			transform.LookAt(target.transform);
			gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation(target.transform.position - gameObject.transform.position),  3 * Time.deltaTime);	

			MoveRay();
		}
		else{
			transform.SendMessageUpwards("ApplyAnimation","Idle", SendMessageOptions.DontRequireReceiver);
			transform.SendMessageUpwards("ShootingAvailable", false, SendMessageOptions.DontRequireReceiver);

			if(!alwaysLookTowards)
				(gameObject.transform.parent.GetComponent(typeof(LookTowards)) as LookTowards).enabled = false;
		}
	}

	public void MoveRay () {
		Vector3 direction = target.transform.position - transform.position;
		
		// A hit on anything not tagged Player changes nothing, so the last state sent stays in
		// force.
		if (Physics.Raycast(transform.position, direction, out hitt ,1000, layerMask)){

			Debug.DrawRay(transform.position, direction);

			if(hitt.collider.gameObject.tag == "Player"){
				StartCoroutine(WaitForRayCast());
				
				transform.SendMessageUpwards("ApplyAnimation","Firing", SendMessageOptions.DontRequireReceiver);
				transform.SendMessageUpwards("ShootingAvailable", true, SendMessageOptions.DontRequireReceiver);

				if(!alwaysLookTowards)
					(gameObject.transform.parent.GetComponent(typeof(LookTowards)) as LookTowards).enabled = true;
			}
		}
	}

	public IEnumerator WaitForRayCast () {
		yield return new WaitForSeconds(2);
	}
}
