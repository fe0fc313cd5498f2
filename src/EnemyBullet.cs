using UnityEngine;

/// <summary>
/// An enemy's bullet: flies along its forward and hurts the player it meets.
/// </summary>
[System.Serializable]
public class EnemyBullet : MonoBehaviour
{
	public int Damage;
	public float speed = 30;

	public virtual void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}

	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			other.gameObject.GetComponent<PlayerHealth>().Damage(Damage);
			Destroy(gameObject);
		}
	}
}
