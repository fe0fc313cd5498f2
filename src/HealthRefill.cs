/*
 * RefillChecker sends "Medicine" to the player when WavesToRefill is true at the given wave index;
 * an index outside the array throws.
 */
using UnityEngine;

[System.Serializable]
public class HealthRefill : MonoBehaviour{
 
	public GameObject player;
	public bool[] WavesToRefill;
	
	public virtual void Start (){
	
	}
	
	public virtual void RefillChecker (int waveNum){
		if(WavesToRefill[waveNum])
			player.SendMessage("Medicine");
	}

	public virtual void Main (){
		
	}
}
