/*
 * Destroys a barrel with an explosion and kills the enemies listed in enemies by message.
 */
using UnityEngine;

[System.Serializable]
public class ExplodeBarrel : MonoBehaviour {
	public GameObject explosion  ;
	public GameObject[] enemies  ;

	public void Explode () {		
		Instantiate(explosion, transform.position, transform.rotation);
		ExplodeSound();
		KillEnemies();
		Destroy(gameObject);
	}

	public void KillEnemies () {
		// Null or destroyed entries are skipped; Dying goes first because Enemy ignores animation
		// requests once dead.
		foreach(GameObject g in enemies){
			if(g){
				g.gameObject.SendMessage("ApplyAnimation", "Dying",SendMessageOptions.DontRequireReceiver);
				g.gameObject.SendMessage("EnemyDied", false,SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void ExplodeSound () {
		if(PlayerPrefs.GetInt("Sound") == 0)
			// Played from its own object, so the sound outlives the barrel destroyed this frame.
			AudioSource.PlayClipAtPoint(audio.clip, transform.position);
	}
}
