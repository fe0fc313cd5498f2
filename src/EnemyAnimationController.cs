/*
 * Plays an enemy's animation clips, whose names are set per object, in response to state names
 * sent through Enemy.ApplyAnimation. Stationary enemies play the idle, firing or dying clip at
 * once. Moving ones step toward targetPosition on a Firing request, wait 2.2 seconds, then fire on
 * later requests, and on Idle step back toward intialPosition before idling.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAnimationController : MonoBehaviour {
	public Animation anim  ;
	public bool isOnStart  ;
	public string before  ;
	public string idle  ;
	public string firing  ;
	public string dying  ;
	public bool isMoving  ;
	public string moveTo  ;
	public string moveBack  ;
	public Vector3 intialPosition  ;
	public Vector3 targetPosition  ;
	private bool hasMove  ;
	private bool stopMoving  ;
	public string enemyState = "Idle"  ;

	public void Awake () {
		anim = GetComponent<Animation>();
	}
	
	public void Start () {
		if(isOnStart){
			// The intro clip plays once; Idle requests are ignored while isOnStart is true.
			anim[before].wrapMode = WrapMode.Once;
			anim.Play(before);
		}
		else
			anim.Play(idle);
	}

	public void setAnimation (string animationName) {
		enemyState = animationName;
	}

	public void ChangeIdleAnimation () {
		idle = "MG_Combat_mode_staynig";
	}

	public IEnumerator EnemyStateController (string animName) {
		if(!isMoving){
			if(animName == "Idle"){
				if(!isOnStart)
					anim.Play(idle);
			}
			else if(animName == "Firing"){
				if(gameObject.tag == "Enemy")
					anim[firing].speed=0.5f;
				
				anim.Play(firing);
			}
			else if(animName == "Dying")
				anim.Play(dying);
		}
		else{
			if(animName == "Idle"){
				if(!isOnStart){
					if(hasMove){
						anim.Play(moveBack);
						// Moves only once, by a fraction deltaTime*1.5 of the gap, about 0.025 at
						// 60 frames per second.
						transform.position = Vector3.Lerp(transform.position, intialPosition, Time.deltaTime * 1.5f);
						yield return new WaitForSeconds(2);
						anim.Play(idle);
					
						hasMove = false;
						stopMoving = false;
					}
					else{
						anim.Play(idle);
						stopMoving = false;
					}
				}
			}
			else if(animName == "Firing"){
				if(!stopMoving){
					anim.Play(moveTo);
					transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * 1.5f);
					hasMove = true;
					yield return new WaitForSeconds(2.2f);
					// Set only after the wait, so Firing requests during the 2.2 seconds replay
					// the move.
					stopMoving = true;
				}
				else{
					anim[firing].speed=0.5f;
					anim.Play(firing);
				}
			}
			else if(animName == "Dying")
				anim.Play(dying);
		}
	}
}
