using System;
using UnityEngine;

[Serializable]
public class TruckInitializeEnemies : MonoBehaviour
{
	public GameObject[] enemies;

	public virtual void Start()
	{
		// Every enemy in the array is activated when the truck's component starts; MoveTowards
		// enables this component when the truck turns back.
		int num = 0;
		GameObject[] array = enemies;
		int length = array.Length;
		while (num < length)
		{
			array[num].SetActive(true);
			num++;
		}
	}

	public virtual void Update()
	{
	}
}
