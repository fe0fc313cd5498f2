using UnityEngine;
using System.Collections;

/// <summary>
/// Moves the player for the move buttons, relative to the way the player faces.
/// </summary>
[System.Serializable]
public class FPSinput : MonoBehaviour
{
	public float speed = 5;

	/// <summary>
	/// direction names its parts, such as "Forward", "Left" or "ForwardRight"; the move lasts
	/// seconds of scaled time.
	/// </summary>
	public virtual IEnumerator TouchController (string direction, float seconds) {
		Vector3 move = Vector3.zero;
		if (direction.Contains("Forward")) move += Vector3.forward;
		if (direction.Contains("Back")) move += Vector3.back;
		if (direction.Contains("Left")) move += Vector3.left;
		if (direction.Contains("Right")) move += Vector3.right;
		float end = Time.time + seconds;
		while (Time.time < end) {
			transform.position += transform.rotation * move.normalized * speed * Time.deltaTime;
			yield return null;
		}
	}
}
