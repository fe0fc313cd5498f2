/*
 * Drives whole levels through the Play and Host helpers to check what the player's fire, reload,
 * weapon change, scope, prone stance and side moves do to the scene. Each test loads a level, acts
 * through clicks, taps or direct calls, then advances time with Host.Frame or Host.Run before
 * reading components back by their paths. A Host.Frame always follows a tap before its result is
 * read, while clicks are checked at once. PlayerPrefs and static fields such as
 * ChangePositionController.index are read and written directly, outside any one component.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The player's weapons, stance and moves, and what a shot does to an enemy.</summary>
public class CombatTests
{
	[Fact]
	public void FireHitsTheEnemyAimedAt ()
	{
		Play.Level(1);
		Play.Shoot("Enemy_2");
		// One body shot halves Enemy_2 from 100 to 50 and leaves Enemy_1 at its full 100, and the
		// bar shows the matching enemy_health_5 sprite.
		Assert.Equal(50, Play.Get<Enemy>("Enemy_2").enemeyHealth);
		Assert.Equal(100, Play.Get<Enemy>("Enemy_1").enemeyHealth);
		Assert.Equal("enemy_health_5", Play.Get<SpriteRenderer>("Enemy_2/HealthBar").sprite.name);
		var hit = Play.Get<AudioSource>("Enemy_2");
		Assert.Equal("bullet_hit", hit.clip.name);
		Assert.True(hit.isPlaying);
		Assert.True(Play.Get<AudioSource>("Weapon_0").isPlaying);
		// The Fire tap lands only after Host.Frame: the magazine falls from ten to 8 after the two
		// shots, and the second 50-point hit takes Enemy_2 from 50 to 0.
		Host.Tap("Fire");
		Host.Frame();
		Assert.Equal(8, Play.Get<WeaponScript>("Weapon_0").bulletsLeft);
		Assert.Equal(0, Play.Get<Enemy>("Enemy_2").enemeyHealth);
	}

	[Fact]
	public void EmptyMagazineFiresNothing ()
	{
		Play.Level(1);
		// With no rounds left the shot is refused before any hit is applied, so the target keeps
		// 100.
		Play.Get<WeaponScript>("Weapon_0").bulletsLeft = 0;
		Play.Shoot("Enemy_2");
		Assert.Equal(100, Play.Get<Enemy>("Enemy_2").enemeyHealth);
	}

	[Fact]
	public void HeadShotKillPaysAndRemovesTheEnemy ()
	{
		Play.Level(1);
		// Two head shots kill, paying 100 score and 20 cash, showing the headshot text, filling a
		// tenth of the progress bar and spawning blood and ammo.
		Play.Shoot("Enemy_2/Head", 2);
		Assert.True(Play.Get<Animation>("Enemy_2").IsPlaying("Dying"));
		Assert.Equal((100, 20), (PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("Cash")));
		Assert.True(Play.Get<GUITexture>("HeadshotText").enabled);
		Assert.Equal(0.1f, Play.Get<Image>("ProgressBar").fillAmount, 3);
		Assert.NotNull(Play.Find("Blood"));
		Assert.NotNull(Play.Find("Ammo"));
		// Within 1.2 seconds the dead enemy is removed and the headshot text is hidden again.
		Host.Run(1.2f);
		Assert.Null(Play.Find("Enemy_2"));
		Assert.False(Play.Get<GUITexture>("HeadshotText").enabled);
	}

	[Fact]
	public void BodyShotKillScoresTen ()
	{
		Play.Level(1);
		// A body kill scores 10, against 100 for a head shot, and spawns LeftOverProgress instead.
		Play.Shoot("Enemy_3", 2);
		Assert.Equal(10, PlayerPrefs.GetInt("Score"));
		Assert.True(Play.Get<GUITexture>("BodyShotScore").enabled);
		Assert.NotNull(Play.Find("LeftOverProgress"));
	}

	[Fact]
	public void CivilianKillScoresNothingAndIsRemoved ()
	{
		Play.Level(3);
		Play.Shoot("Civilian", 2);
		Host.Run(1.2f);
		Assert.Equal(0, PlayerPrefs.GetInt("Score"));
		Assert.Null(Play.Find("Civilian"));
	}

	[Fact]
	public void DestroyedTankExplodesBurnsAndStopsItsTurret ()
	{
		Play.Level(2);
		// Four hits destroy the tank: it spawns an explosion, both body parts switch to the burnt
		// material, the turret stops turning and the tank loses its tag.
		Play.Shoot("Tank", 4);
		Assert.NotNull(Play.Find("TankExplosion"));
		Assert.Equal("burnt", Play.Get<Renderer>("Tank/body_1").material.name);
		Assert.Equal("burnt", Play.Get<Renderer>("Tank/body_2").material.name);
		Assert.False(Play.Get<LookTowards>("Tank/Turret").enabled);
		Assert.Equal("Untagged", Play.Find("Tank").tag);
		Host.Run(0.5f);
		// Half a second later exactly one explosion exists, so later frames do not spawn the
		// effect again.
		Assert.Single(Host.Objects, g => g.name == "TankExplosion");
	}

	[Fact]
	public void ReloadRefillsTheMagazine ()
	{
		Play.Level(1);
		// Three clicks from a full ten-round magazine leave 7, and Reload restores 10.
		for (int i = 0; i < 3; i++) Host.Click("Fire");
		Assert.Equal(7, Play.Get<WeaponScript>("Weapon_0").bulletsLeft);
		Host.Click("Reload");
		Assert.Equal(10, Play.Get<WeaponScript>("Weapon_0").bulletsLeft);
	}

	[Fact]
	public void ChangeBringsUpTheNextWeaponAndShowsIt ()
	{
		Play.Level(1);
		// A change swaps Weapon_0 for Weapon_1 and the rifle display.
		Host.Click("Change");
		Assert.Null(Play.Find("Weapon_0"));
		Assert.NotNull(Play.Find("Weapon_1"));
		Assert.Equal("rifle", Play.Texture("GunDisplay"));
		// Both taps are read on the single frame that follows. Index 1 goes to 2 and then wraps to
		// 0, so there are three weapons, and index 0 shows sniper.
		Host.Tap("Change");
		Host.Tap("Change");
		Host.Frame();
		Assert.Equal(0, Play.Get<WeaponManager>("WeaponManager").index);
		Assert.Equal("sniper", Play.Texture("GunDisplay"));
	}

	[Fact]
	public void ChangeWhileZoomedPutsTheScopeBack ()
	{
		Play.Level(1);
		// The first weapon zooms to 30, a change restores 60 and the Zoom_on texture, and the next
		// weapon zooms to 20, so each weapon keeps its own scope.
		Host.Click("Zoom");
		Assert.Equal(30, Camera.main.fieldOfView);
		Host.Click("Change");
		Host.Frame();
		Assert.Equal("Zoom_on", Play.Texture("Zoom"));
		Assert.Equal(60, Camera.main.fieldOfView);
		Host.Click("Zoom");
		Assert.Equal(20, Camera.main.fieldOfView);
	}

	[Fact]
	public void ZoomTouchTogglesTheScope ()
	{
		Play.Level(1);
		// Taps toggle the same scope as clicks, and Zoom_off is the texture shown while zoomed in.
		Host.Tap("Zoom");
		Host.Frame();
		Assert.Equal(30, Camera.main.fieldOfView);
		Assert.Equal("Zoom_off", Play.Texture("Zoom"));
		Host.Tap("Zoom");
		Host.Frame();
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void ProneTakesNoHitsUntilStandingAgain ()
	{
		Play.Level(1);
		var health = Play.Get<PlayerHealth>("Player");
		// While the stance is Prone, 10 damage leaves the text at 100. After standing again, the
		// same damage gives 90.
		Host.Click("Prone");
		Host.Frame();
		Assert.Equal(Action.Prone, Play.Get<FPScontroller>("Player").stance);
		health.Damage(10);
		Assert.Equal("100", Play.Text("HealthText"));
		Host.Click("Prone");
		Host.Frame();
		health.Damage(10);
		Assert.Equal("90", Play.Text("HealthText"));
	}

	[Fact]
	public void RightMovesThePlayerThenHidesTheMoveButtons ()
	{
		Play.Level(1);
		// The barrel is hidden during the move and comes back when it ends. The move lands near
		// 3.5 with x equal to z, a diagonal step, then removes both move buttons and leaves the
		// index at 2.
		Host.Click("Right");
		Assert.Null(Play.Find("Barrel"));
		Host.Run(1.1f);
		Vector3 at = Play.Find("Player").transform.position;
		Assert.InRange(at.x, 3.3f, 3.7f);
		Assert.Equal(at.x, at.z, 3);
		Assert.NotNull(Play.Find("Barrel"));
		Assert.Null(Play.Find("Right"));
		Assert.Null(Play.Find("Left"));
		Assert.Equal(2, ChangePositionController.index);
	}

	[Fact]
	public void NextMoveDirectionFollowsTheIndexParity ()
	{
		Play.Level(1);
		var right = Play.Get<ChangePositionController>("Right");
		// Both targets are blanked first so that only what SetMovingVal writes shows. An even
		// index gives ForwardRight in the first slot and leaves the second empty, and an odd index
		// writes ForwardLeft into the second.
		right.moveTowards_1 = right.moveTowards_2 = "";
		ChangePositionController.index = 2;
		right.SetMovingVal();
		Assert.Equal(("ForwardRight", ""), (right.moveTowards_1, right.moveTowards_2));
		ChangePositionController.index = 3;
		right.SetMovingVal();
		Assert.Equal("ForwardLeft", right.moveTowards_2);
	}
}
