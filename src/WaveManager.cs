/*
 * Runs one wave at a time, using WaveNum as a 1-based index into the per-wave arrays. Start takes
 * the level from PlayerPrefs, places the player and activates that wave. While spawnenable is set,
 * Update polls Enemy-tagged objects and counts the timer down. The wave ends when no enemies are
 * found or when time runs out, and either way ActionToPerformAfterWaveOver is started. That
 * coroutine raises LevelsAvailable, records the outcome and swaps to the wave-end menu.
 * DirectStartNextWave then moves on to the next wave or loads LevelSelection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
[System.Serializable]
public class WaveManager : MonoBehaviour
{
    public GameObject[] gos;
	public GameObject ourAddController;
	/// <summary>
	/// Because WaveNum is static, its value is shared across instances, and every per-wave lookup
	/// reads index WaveNum-1.
	/// </summary>
	public static int WaveNum;
	public GameObject[] Waves;
	public string[] WaveEndMessages;
	public int[] NumEenemyWave;
	public int[] WaveTimes;
	public Texture[] WaveObjectives;
	public int NumEnemyInWave;
	/// <summary>
	/// While this is false, the next Timer call reloads TimeOfWave from WaveTimes; both
	/// wave-advance methods reset it to false.
	/// </summary>
	bool isTimeRead=false;
	float TimeOfWave;
	public float TimeBeforeStartWave=7;
	
	//COMPONENTS
	public GameObject player;
	public GameObject playerCamera;
	public GameObject WaveEndMenu;
	public GameObject WaveEndCamera;
	public GameObject controls;
	public GameObject pauseBtn;
	public Text CurrentEnemies;
	public Text TotalEnemies;
	public Text TimeObj;
	public Text CashObj;
	public Text WaveObjectiveText;
	public GameObject LevelSevenText;
	public RawImage ObjectiveObj;
	[Tooltip("Player Positions according to each wave")]
	public Vector3[] PlayerPosition;
	public Vector3[] PlayerRotation;
	bool spawnenable = true;
	/// <summary>
	/// True when the wave ended because all enemies died, and false when it ended because time ran
	/// out.
	/// </summary>
	public static bool isWaveComplete=false ;
	
	void  Start (){
		ourAddController = GameObject.FindGameObjectWithTag("AddController");
		spawnenable = true;
		// CurrentLevel must be at least 1 and within every per-wave array. For example, level 3
		// reads Waves[2] and PlayerPosition[2].
		WaveNum = PlayerPrefs.GetInt("CurrentLevel");
		SetNextObjective();
		ChangePlayerPosition();
		Waves [WaveNum-1].SetActive (true);
	}
	
	void WaveSeveneText(){
	}
	//FUNCTION TO CHANGE PLAYER POSITION ACCORDING TO WAVES
	void ChangePlayerPosition(){

		
		player.gameObject.transform.localPosition =PlayerPosition[WaveNum-1];
		player.gameObject.transform.localEulerAngles =PlayerRotation[WaveNum-1];
	}
	// Update is called once per frame
	void  Update (){
		if(spawnenable){
			// When WaveNum is past the end of the array, the count from the previous frame is
			// kept.
			if(WaveNum<=NumEenemyWave.Length)
				NumEnemyInWave=NumEenemyWave[WaveNum-1];
			gos = GameObject.FindGameObjectsWithTag("Enemy");
			// AllEnemiesDied clears spawnenable before its first yield, so this coroutine starts
			// only once.
			if(gos.Length <= 0)
				StartCoroutine(AllEnemiesDied());
			
			DisplayEnemiesCountAndTimeAndCash();
			Timer();
		}
	}
	
	void DisplayEnemiesCountAndTimeAndCash(){
		TotalEnemies.text=string.Empty+NumEnemyInWave;
		// This shows the kill count: with 10 planned and 3 remaining, it displays 7.
		CurrentEnemies.text=Mathf.Abs(GameObject.FindGameObjectsWithTag("Enemy").Length-NumEnemyInWave).ToString();
		CashObj.text=PlayerPrefs.GetInt("Cash").ToString();
		
	}
	
	
	
	void Timer(){
		
		if(!isTimeRead)
			TimeOfWave=WaveTimes[WaveNum-1];
		isTimeRead=true;
		TimeOfWave-=Time.deltaTime;
		// The "00" format rounds to two digits, so 7.6 displays as "08".
		TimeObj.text=string.Empty+TimeOfWave.ToString("00");
		
		if(TimeOfWave<=0){
			
			TimeOfWave=0;
			// Cleared at once, as AllEnemiesDied does, so the wave ends only once.
			spawnenable = false;
			StartCoroutine(ActionToPerformAfterWaveOver(false));
		}
	}
	IEnumerator AllEnemiesDied (){
		spawnenable = false;
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(ActionToPerformAfterWaveOver(true));
	}
	void EnableButton(){
		if(WaveNum<=Waves.Length-1)
			if(ChangePositionController.index %2==0){
			
		}
		
	}
	/// <summary>
	/// waveStatus is true when the wave ended by clearing all enemies and false when it ended on
	/// time.
	/// </summary>
	public IEnumerator ActionToPerformAfterWaveOver (bool waveStatus){
		
		Debug.Log("over");
		// Progress is saved before the one-second wait and before the wave is hidden.
		UnlockNextMap();
		
		yield return new WaitForSeconds(1);
		
		isWaveComplete=waveStatus;
		
		spawnenable = false;
		
		Waves[WaveNum-1].SetActive(false);
		
		SetObjects(false);
		
		
	}
	
	void NextWave(){
		
		WaveNum++;
		if(WaveNum< NumEenemyWave.Length)
			NumEnemyInWave=NumEenemyWave [WaveNum]; 
		
		Waves[WaveNum-1].SetActive(true);
		SetNextObjective();
		isTimeRead=false;
		spawnenable = true;
		SetObjects(true);
	}
	void  DirectStartNextWave (){
		 spawnenable = false;
		Waves [WaveNum-1].SetActive (false);
	// This branch is taken when another wave follows. With 5 waves, WaveNum 4 advances to 5, and
	// WaveNum 5 goes to the else branch.
	if(WaveNum <= Waves.Length-1){
		(GameObject.Find ("NextWave").GetComponent(typeof(GUITexture)) as GUITexture).enabled=true;
		
		WaveNum++;
		if(WaveNum < NumEenemyWave.Length)
			NumEnemyInWave=NumEenemyWave [WaveNum-1];
		
		(GetComponent(typeof(HealthRefill)) as HealthRefill).RefillChecker(WaveNum-1);
		Waves [WaveNum-1].SetActive (true);
		SetNextObjective();
		isTimeRead=false;
		spawnenable = true;
	}
	else {
		UnlockNextMap();
		Application.LoadLevel("LevelSelection");
	}
	}
	public void ShowAd() {
		
		ourAddController.SendMessage("ShowAdmobeIntertistial");
	}
	
	/// <summary>
	/// true shows the gameplay objects and hides the wave-end menu and camera, and false does the
	/// reverse; WaveEndController is enabled in both cases.
	/// </summary>
	void SetObjects(bool val){
		
		player.SetActive(val);
		pauseBtn.SetActive(val);
		playerCamera.SetActive(val);
		WaveEndMenu.SetActive(!val);
		(GameObject.Find("UI").GetComponent(typeof(WaveEndController)) as WaveEndController).enabled=true;
		
		WaveEndCamera.SetActive(!val);
		controls.SetActive(val);
		
	}
	
	void SetNextObjective(){
		ObjectiveObj.texture = WaveObjectives[WaveNum-1];
	}
	
	void UnlockNextMap(){
		Debug.Log("currLevel: " +PlayerPrefs.GetInt("CurrentLevel")+" currAvail: "+PlayerPrefs.GetInt("LevelsAvailable"));
		
		// LevelsAvailable is raised only when CurrentLevel equals it or is one above it. With
		// CurrentLevel 3 and LevelsAvailable 3, it becomes 4; with LevelsAvailable 5, it stays the
		// same.
		if(PlayerPrefs.GetInt("CurrentLevel") -1 == PlayerPrefs.GetInt("LevelsAvailable") || PlayerPrefs.GetInt("CurrentLevel") == PlayerPrefs.GetInt("LevelsAvailable")) {
			Debug.Log("DONE");
			PlayerPrefs.SetInt("LevelsAvailable",PlayerPrefs.GetInt("LevelsAvailable")+1);
		}
		
	}
}
