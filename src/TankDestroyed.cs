using System;
using UnityEngine;

[Serializable]
public class TankDestroyed : MonoBehaviour
{
	/// <summary>
	/// Fields for the tank's two body parts and its material.
	/// </summary>
	public GameObject body_1;

	public GameObject body_2;

	public Material mat;
}
