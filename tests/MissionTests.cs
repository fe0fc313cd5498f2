/*
 * Checks how a wave starts from the saved level, how clearing it or letting its countdown run out
 * ends it, and what the wave-end screen's buttons do to PlayerPrefs and the loaded scene. TimeOut
 * cuts every WaveTimes entry to one second so that a failed wave is reached in three simulated
 * seconds, while the other tests clear the first wave with Play.ClearFirstWave. Results are read
 * from PlayerPrefs, the static WaveManager.isWaveComplete and the UI texts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A wave's start and end, and the wave-end screen and its buttons.</summary>
public class MissionTests
{
	[Fact]
	public void WaveOfCurrentLevelStartsWithItsHud ()
	{
		// In level 3 only Wave_3 is active. The player is placed at (0,0,-2) facing 5 degrees, and
		// after one second the HUD reads 0 of 3 killed, 40 cash and 59 on the timer.
		Play.Level(3, ("Cash", 40));
		Host.Run(1);
		Assert.NotNull(Play.Find("Wave_3"));
		Assert.Null(Play.Find("Wave_1"));
		Assert.Equal(new Vector3(0, 0, -2), Play.Find("Player").transform.position);
		Assert.Equal(5, Play.Find("Player").transform.eulerAngles.y, 3);
		Assert.Equal("objective_2", Play.Get<RawImage>("Objective").texture.name);
		Assert.Equal(("0", "3", "40", "59"), (Play.Text("Killed"), Play.Text("Total"), Play.Text("Cash"), Play.Text("Time")));
	}

	[Fact]
	public void ClearingTheWaveCompletesItWithItsBounty ()
	{
		Play.Level(1, ("Cash", 5));
		Play.ClearFirstWave();
		Assert.True(WaveManager.isWaveComplete);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelsAvailable"));
		Assert.Null(Play.Find("Player"));
		Assert.Null(Play.Find("Controls"));
		Assert.Null(Play.Find("Wave_1"));
		Assert.Equal("Completed", Play.Text("Status"));
		Assert.Equal("Level # 1", Play.Text("LevelNumber"));
		Assert.Equal("Bounty Earned: 100", Play.Text("Bounty"));
		// The starting 5, plus 20 for each of the three kills, plus the 100 bounty, gives 165.
		Assert.Equal(5 + 3 * 20 + 100, PlayerPrefs.GetInt("Cash"));
		Assert.NotNull(Play.Find("Next"));
		Assert.Null(Play.Find("Quit"));
	}

	/// <summary>Runs the level with a one-second countdown until the wave-end screen.</summary>
	static void TimeOut (int level, params (string, int)[] prefs)
	{
		Play.Fresh("Map_" + level, prefs);
		PlayerPrefs.SetInt("CurrentLevel", level);
		// All three entries are shortened, so the level's wave times out whichever entry it uses.
		Play.Get<WaveManager>("WaveManager").WaveTimes = new[] { 1, 1, 1 };
		Host.Run(3);
	}

	[Fact]
	public void CountdownAtZeroFailsTheWave ()
	{
		// A failed wave pays no bounty, leaves the cash at 5 and shows no Next button. Restart
		// reloads Map_2, and on the next frame the wave runs again without the end screen.
		TimeOut(2, ("Cash", 5));
		Assert.False(WaveManager.isWaveComplete);
		Assert.Equal("Failed", Play.Text("Status"));
		Assert.Equal("Bounty Earned: 0", Play.Text("Bounty"));
		Assert.Equal(5, PlayerPrefs.GetInt("Cash"));
		Assert.Null(Play.Find("Next"));
		Host.Click("Restart");
		Assert.Equal("Map_2", Host.Scene);
		Host.Frame();
		Assert.NotNull(Play.Find("Wave_2"));
		Assert.Null(Play.Find("WaveEnd"));
	}

	[Theory]
	[InlineData(1, 0, 1)]
	[InlineData(2, 2, 3)]
	[InlineData(3, 1, 1)]
	public void LevelsAvailableRisesOnlyByItsRule (int level, int available, int after)
	{
		TimeOut(level, ("LevelsAvailable", available));
		Assert.Equal(after, PlayerPrefs.GetInt("LevelsAvailable"));
	}

	[Fact]
	public void NextGoesToTheNextLevelAndUnlocksTheNextMap ()
	{
		Play.Level(1);
		Play.ClearFirstWave();
		// Next stores level 2 as current and unlocks Map_2 before that level's wave loads.
		Host.Click("Next");
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Map_2_Available"));
		Host.Frame();
		Assert.NotNull(Play.Find("Wave_2"));
	}

	[Fact]
	public void NextAfterTheLastLevelGoesToLevelSelect ()
	{
		TimeOut(3);
		// Next is called directly because a failed wave shows no Next button. After the last level
		// it loads LevelSelect.
		Play.Get<WaveEndController>("UI").Next();
		Host.Frame();
		Assert.Equal("LevelSelect", Host.Scene);
	}

	[Fact]
	public void WaveEndButtonsQuitLinkAndGoHome ()
	{
		TimeOut(1);
		// Quit swaps the end menu for a quit menu, and NO closes the quit menu. Rate and the two
		// game buttons each log one store OpenURL, YES quits, and Home loads level select with the
		// story turned off.
		Host.Click("Quit");
		Assert.Null(Play.Find("WaveEndMenu"));
		Host.Click("NO");
		Assert.Null(Play.Find("QuitMenu"));
		Host.Click("Rate");
		Host.Click("Game_1");
		Host.Click("Game_2");
		Assert.Equal(3, Host.Logs.FindAll(line => line.StartsWith("OpenURL https://play.google.com/store/apps/details")).Count);
		Host.Click("Quit");
		Host.Click("YES");
		Assert.True(Host.Quit);
		Host.Click("NO");
		Host.Click("Home");
		Assert.Equal("LevelSelect", Host.Scene);
		Assert.False(GameStarter.showStory);
	}
}
