/*
 * Plays short scenes to check what pickups, the explosive barrel, the wave intro, pausing, the
 * sound pref, on-screen messages, timed effects and ad requests do. Ad calls and other outside
 * effects are checked as lines in the host's log through Play.Logged, and immediate-mode drawing
 * through the recorded Host.Gui calls. Some tests build a one-off scene with Host.Register and
 * Play.Fresh so that one component runs alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pickups, the barrel, the wave intro, pause, sound, messages, effects and ads.</summary>
public class PickupPauseAndUiTests
{
	[Fact]
	public void MedicinePickupRestoresFullHealth ()
	{
		Play.Level(1);
		// After 30 damage, walking right reaches the medicine: health returns to full at
		// health_10, its sound plays, and the pickup is gone 1.1 seconds later.
		Play.Get<PlayerHealth>("Player").Damage(30);
		Host.Click("Right");
		Host.Run(1);
		Assert.True(Play.Logged("Got medicine"));
		Assert.Equal("health_10", Play.Texture("HealthBar"));
		Assert.True(Play.Get<AudioSource>("Medicine").isPlaying);
		Host.Run(1.1f);
		Assert.Null(Play.Find("Medicine"));
	}

	[Fact]
	public void HealthRefillsAtTheWavesMarked ()
	{
		Play.Level(1);
		var refill = Play.Get<HealthRefill>("WaveManager");
		Play.Get<PlayerHealth>("Player").Damage(30);
		// Checking wave 0 leaves health at 70, shown as health_7. Checking wave 1 refills it to
		// health_10.
		refill.RefillChecker(0);
		Host.Frame();
		Assert.Equal("health_7", Play.Texture("HealthBar"));
		refill.RefillChecker(1);
		Host.Frame();
		Assert.Equal("health_10", Play.Texture("HealthBar"));
	}

	[Fact]
	public void ShotBarrelExplodesAndKillsItsEnemies ()
	{
		Play.Level(1);
		Host.Frame();
		// The blast spawns an Explosion, removes the barrel, plays the explosion clip somewhere
		// and kills Enemy_1. That kill pays 20 cash, and the enemy is gone by 1.2 seconds.
		Play.Shoot("Barrel");
		Assert.NotNull(Play.Find("Explosion"));
		Assert.Null(Play.Find("Barrel"));
		Assert.Contains(Host.Objects, g => g.GetComponent<AudioSource>() is AudioSource s && s.isPlaying && s.clip.name == "explosion");
		Assert.True(Play.Get<Animation>("Enemy_1").IsPlaying("Dying"));
		Host.Run(1.2f);
		Assert.Null(Play.Find("Enemy_1"));
		Assert.Equal(20, PlayerPrefs.GetInt("Cash"));
	}

	[Fact]
	public void WaveIntroHidesEnemiesUntilProceed ()
	{
		Host.Register("Intro", () => {
			var intro = new GameObject("Intro");
			intro.AddComponent<WaveIntro>();
			// The soldier carries the Enemy tag and sits beside a Panel holding the Proceed
			// button. After the first frame the soldier is hidden, and Proceed shows it and
			// removes the panel.
			new GameObject("Soldier") { tag = "Enemy" }.transform.parent = intro.transform;
			var panel = new GameObject("Panel");
			panel.transform.parent = intro.transform;
			var proceed = new GameObject("Proceed");
			proceed.transform.parent = panel.transform;
			proceed.AddComponent<btnProceedToWave>().btn_type = "btn_proceed";
		});
		Play.Fresh("Intro");
		Host.Frame();
		Assert.Null(Play.Find("Soldier"));
		Host.Click("Proceed");
		Assert.NotNull(Play.Find("Soldier"));
		Assert.Null(Play.Find("Panel"));
	}

	[Fact]
	public void PauseStopsTimeUntilResume ()
	{
		Play.Level(1);
		// Pausing sets timeScale to 0, hides the player and controls, shows the menu and logs an
		// ad request. Two seconds later the timer text has not changed, and Resume restores all of
		// it.
		Host.Click("PauseBtn");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("PauseMenu"));
		Assert.Null(Play.Find("Player"));
		Assert.Null(Play.Find("Controls"));
		Assert.True(Play.Logged("Ads: ShowChartboost"));
		string left = Play.Text("Time");
		Host.Run(2);
		Assert.Equal(left, Play.Text("Time"));
		Host.Click("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Play.Find("Player"));
		Assert.NotNull(Play.Find("Controls"));
		Assert.Null(Play.Find("PauseMenu"));
	}

	[Fact]
	public void PauseMenuRestartsAndGoesToTheMenu ()
	{
		Play.Fresh("Map_2", ("CurrentLevel", 2));
		Host.Frame();
		Host.Click("PauseBtn");
		// Restart and Menu both put timeScale back to 1 as they load, so the next scene does not
		// start frozen. Menu also turns showStory off and logs an ad request.
		Host.Click("Restart");
		Assert.Equal("Map_2", Host.Scene);
		Assert.Equal(1, Time.timeScale);
		Host.Frame();
		Assert.NotNull(Play.Find("Player"));
		Host.Click("PauseBtn");
		Host.Frame();
		Host.Click("Menu");
		Assert.Equal("LevelSelect", Host.Scene);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameStarter.showStory);
		Assert.True(Play.Logged("Ads: ShowUnity"));
	}

	[Fact]
	public void SoundOffSilencesGunsEnemiesMetalAndMedicine ()
	{
		// A Sound pref of 1 means off. After the first frame the gun, enemy, barrel and medicine
		// sources are disabled, and the enemy's volume is 0.
		Play.Level(1, ("Sound", 1));
		Host.Frame();
		Assert.False(Play.Get<AudioSource>("Weapon_0").enabled);
		Assert.False(Play.Get<AudioSource>("Enemy_2").enabled);
		Assert.Equal(0, Play.Get<AudioSource>("Enemy_2").volume);
		Assert.False(Play.Get<AudioSource>("Barrel").enabled);
		Assert.False(Play.Get<AudioSource>("Medicine").enabled);
	}

	[Fact]
	public void MessageFadesInAtCentreAndTheMenuQuits ()
	{
		GameUI ui = null;
		Host.Register("Messages", () => {
			var g = new GameObject("GameUI");
			ui = g.AddComponent<GameUI>();
			ui.skin = new GUISkin();
			g.AddComponent<LabelText>().skin = ui.skin;
		});
		Play.Fresh("Messages");
		Host.Frame();
		// The one-second message is drawn as a single Label at y 190, and its alpha is lower three
		// seconds later. Pause then draws a Mainmenu box whose QUIT ends the app.
		ui.ShowMessage("Wave 1", 1);
		Host.Run(1);
		GuiCall label = Host.Gui.Single(call => call.kind == "Label");
		Assert.Equal(("Wave 1", 190f), (label.text, label.rect.y));
		Host.Run(3);
		Assert.True(Host.Gui.Single(call => call.kind == "Label").color.a < label.color.a);
		Host.Click("Pause");
		Host.Frame();
		Assert.Contains(Host.Gui, call => call.kind == "Box" && call.text == "Mainmenu");
		Host.Click("QUIT");
		Assert.True(Host.Quit);
	}

	[Fact]
	public void EffectRemovesItselfAfterItsTime ()
	{
		Host.Register("Effect", () => new GameObject("Smoke").AddComponent<SM_destroyThisTimed>().destroyTime = 1);
		Play.Fresh("Effect");
		// With destroyTime 1 the smoke still exists at 0.9 seconds and is gone by 1.1.
		Host.Run(0.9f);
		Assert.NotNull(Play.Find("Smoke"));
		Host.Run(0.2f);
		Assert.Null(Play.Find("Smoke"));
	}

	[Fact]
	public void PauseButtonAsksForBannerAndInterstitial ()
	{
		Play.Level(1);
		// The Pause button, unlike PauseBtn, also logs banner and interstitial ad requests while
		// stopping time.
		Host.Click("Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("PauseMenu"));
		Assert.True(Play.Logged("Ads: ShowAdmobeBanner"));
		Assert.True(Play.Logged("Ads: ShowAdmobeIntertistial"));
	}
}
