/*
 * Slides the object toward target at speed units per second and switches to a return phase on
 * arrival. Arrival can wake an enemy's crouch animation, aiming and raycasting. The return phase
 * enables TruckInitializeEnemies, waits 3 seconds, heads for a point 50 units further along z, and
 * destroys the object there. The truck-sound option holds off the first leg for 6 seconds, and
 * isOnControl disables this component after timeToStop seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MoveTowards : MonoBehaviour
{
	public Vector3 target;

	private float step;

	public float speed;

	public bool willMoveBack;

	public bool isOnEnemy;

	public bool isOnControl;

	public bool TruckSoundController;

	public float timeToStop;

	private bool towardsTarget;

	private bool towardsInitial;

	public MoveTowards()
	{
		towardsTarget = true;
	}

	public virtual void Start()
	{
		if (TruckSoundController)
		{
			towardsTarget = false;
			StartCoroutine(GivePauseForSound());
		}
	}

	public virtual IEnumerator GivePauseForSound()
	{
		yield return new WaitForSeconds(6f);
		towardsTarget = true;
	}

	public virtual void Update()
	{
		step = speed * Time.deltaTime;
		if (towardsTarget)
		{
			// Vector3.MoveTowards lands exactly on target once the remaining distance is no more
			// than step, so this check is reached; for example, speed 10 at 0.02 seconds per frame
			// gives a step of 0.2.
			if (target - transform.position == Vector3.zero)
			{
				towardsTarget = false;
				towardsInitial = true;
				if (isOnEnemy)
				{
					ActivateComponents();
				}
			}
			transform.position = Vector3.MoveTowards(transform.position, target, step);
		}
		if (isOnControl)
		{
			StartCoroutine(StopMoving());
		}
		if (willMoveBack && towardsInitial)
		{
			if (target + new Vector3(0f, 0f, 50f) - transform.position == Vector3.zero)
			{
				Die();
			}
			StartCoroutine(MoveBackToInitial());
		}
	}

	public virtual void Die()
	{
		Destroy(gameObject);
	}

	public virtual IEnumerator MoveBackToInitial()
	{
		gameObject.GetComponent<TruckInitializeEnemies>().enabled = true;
		yield return new WaitForSeconds(3f);
		transform.position = Vector3.MoveTowards(transform.position, target + new Vector3(0f, 0f, 50f), step);
	}

	public virtual void ActivateComponents()
	{
		gameObject.GetComponent<EnemyAnimationController>().idle = "Crouch";
		StartCoroutine(gameObject.GetComponent<EnemyAnimationController>().EnemyStateController("Crouch"));
		gameObject.GetComponentInChildren<LookTowards>().enabled = true;
		gameObject.GetComponentInChildren<EnemyRaycaster>().enabled = true;
	}

	public virtual IEnumerator StopMoving()
	{
		yield return new WaitForSeconds(timeToStop);
		gameObject.GetComponent<MoveTowards>().enabled = false;
	}
}
