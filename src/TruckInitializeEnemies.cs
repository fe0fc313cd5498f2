/*
 * Activates every listed enemy when this component first starts, for example when MoveTowards
 * enables it.
 */
using System;
using UnityEngine;

[Serializable]
public class TruckInitializeEnemies : MonoBehaviour
{
	public GameObject[] enemies;

	public virtual void Start()
	{
		foreach (GameObject enemy in enemies)
		{
			enemy.SetActive(true);
		}
	}

	public virtual void Update()
	{
	}
}
