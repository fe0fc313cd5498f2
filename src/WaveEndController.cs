/*
 * Fills the wave-end screen from WaveManager's static WaveNum and isWaveComplete values. A
 * completed wave adds that wave's bounty to the saved Cash and offers Next; a failed wave earns
 * nothing and offers Quit. Each outcome sends an ad message to ourAddController. The buttons load
 * the level select, reload the current scene or move on to the next level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class WaveEndController : MonoBehaviour
{
	public Text levelStatus;

	public Sprite MissionBegin;

	public Sprite lvl_complete;

	public Sprite lvl_failed;

	public GameObject btn_home;

	public GameObject btn_next;

	public GameObject btn_quit;

	public GameObject btn_restart;

	public RawImage WaveMessage;

	public Text WaveMessageTxt;

	public Text WaveNumber;

	public GameObject WaveManagerObj;

	public int[] CashToAdd;

	private int WaveNum;

	private int TotalWaves;

	public GameObject waveEndMenu;

	public GameObject quitMenu;

	public GameObject loading;

	public GameObject ourAddController;

	public virtual void Start()
	{
		// This runs before WaveNum is read, so it shows 0; OnCompleteAction or OnFailedAction call
		// it again with the real number.
		ShowEndText();
		btn_next.SetActive(false);
		btn_quit.SetActive(false);
		WaveNum = WaveManager.WaveNum;
		TotalWaves = WaveManagerObj.gameObject.GetComponent<WaveManager>().Waves.Length - 1;
		AddCashAfterLevel();
		Updates();
	}

	public virtual void AddCashAfterLevel()
	{
		if (WaveManager.isWaveComplete)
		{
			btn_next.SetActive(true);
			btn_quit.SetActive(false);
			WaveMessageTxt.enabled = true;
			// Bounties are listed from wave 1, so wave 3 pays CashToAdd[2].
			WaveMessageTxt.text = "Bounty Earned: " + CashToAdd[WaveNum - 1];
			PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + CashToAdd[WaveNum - 1]);
		}
		else
		{
			btn_next.SetActive(false);
			btn_quit.SetActive(true);
			WaveMessageTxt.enabled = true;
			WaveMessageTxt.text = "Bounty Earned: 0";
		}
	}

	public virtual void Updates()
	{
		WaveNum = WaveManager.WaveNum;
		// Wave 0 keeps only the bounty text: restart, home and the level number are hidden, and
		// the Completed/Failed label is left unset.
		if (WaveNum == 0)
		{
			Debug.Log("first ");
			StartCoroutine(HideObjectsIfWaveZero());
		}
		if (WaveManager.isWaveComplete)
		{
			Debug.Log("complete ");
			OnCompleteAction();
		}
		else
		{
			Debug.Log("failed ");
			OnFailedAction();
		}
	}

	public virtual IEnumerator HideObjectsIfWaveZero()
	{
		btn_restart.SetActive(false);
		btn_home.SetActive(false);
		WaveNumber.enabled = false;
		yield return new WaitForSeconds(1f);
	}

	public virtual void OnCompleteAction()
	{
		// SendMessage with default options logs an error if no component on ourAddController has
		// this method.
		ourAddController.SendMessage("ShowUnity");
		if (WaveNum != 0)
		{
			levelStatus.text = "Completed";
			btn_restart.SetActive(true);
			btn_home.SetActive(true);
			WaveMessageTxt.enabled = true;
		}
		ShowEndText();
	}

	public virtual void ShowEndText()
	{
		WaveNumber.text = "Level # " + WaveNum;
	}

	public virtual void OnFailedAction()
	{
		ourAddController.SendMessage("ShowAdmobeIntertistial");
		if (WaveNum != 0)
		{
			levelStatus.text = "Failed";
			btn_restart.SetActive(true);
			btn_home.SetActive(true);
		}
		ShowEndText();
	}

	public virtual void GoToMenu()
	{
		Debug.Log("GoToMenu");
		GameStarter.showStory = false;
		loading.SetActive(true);
		Application.LoadLevelAsync("LevelSelect");
		ourAddController.SendMessage("ShowUnity");
	}

	public virtual void Restart()
	{
		Debug.Log("Restart");
		loading.SetActive(true);
		Application.LoadLevelAsync(Application.loadedLevelName);
	}

	public virtual void Quit()
	{
		waveEndMenu.SetActive(false);
		quitMenu.SetActive(true);
	}

	public virtual void Next()
	{
		if (FindObjectOfType(typeof(WaveManager)))
		{
			// With five waves TotalWaves is 4, so wave 4 saves CurrentLevel 5 and loads Map_1;
			// higher wave numbers go back to level select.
			if (WaveNum <= TotalWaves)
			{
				PlayerPrefs.SetInt("CurrentLevel", WaveNum + 1);
				loading.SetActive(true);
				Application.LoadLevelAsync("Map_1");
			}
			else
			{
				Application.LoadLevel("LevelSelect");
			}
		}
	}

	public virtual void UnlockNextMap()
	{
		// With CurrentLevel 2 this sets Map_3_Available to 1.
		int nextMap = PlayerPrefs.GetInt("CurrentLevel") + 1;
		PlayerPrefs.SetInt("Map_" + nextMap + "_Available", 1);
	}
}
