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

	/// <summary>
	/// The burnt look once the tank has exploded.
	/// </summary>
	public virtual void ChangeMaterial()
	{
		body_1.GetComponent<Renderer>().material = mat;
		body_2.GetComponent<Renderer>().material = mat;
	}
}
