using UnityEngine;

/// <summary>
/// The player's stance. The prone button toggles inputProne; while prone, PlayerHealth takes no
/// hits.
/// </summary>
[System.Serializable]
public class FPScontroller : MonoBehaviour
{
	public bool inputProne;
	public Action stance = Action.Stand;

	public virtual void Update () {
		stance = inputProne ? Action.Prone : Action.Stand;
		GetComponent<PlayerHealth>().NotHitWhenProne = stance == Action.Prone;
	}
}
