/*
 * Runs levels for a few simulated seconds to check when enemies fire, what their bullets do to the
 * player, and how their animations, moves and a hand-built truck play out. Enemy_2 sees and fires
 * at the player within about four seconds unless its RayPoint's Range is cut, and the tests lower
 * Range to silence chosen enemies. Scenes built with Host.Register and Play.Fresh keep their
 * objects in captured locals so the assertions can reach them after the scene has started.
 */
using UnityEngine;
using Xunit;

/// <summary>The enemies' sight, fire, bullets, animation and moves.</summary>
public class EnemyTests
{
	[Fact]
	public void EnemyInSightTurnsAndFires ()
	{
		Play.Level(1);
		// By 4.1 seconds Enemy_2 is allowed to shoot and its firing clip, sound, muzzle and a
		// bullet are live. Enemy_3 has also turned away from its starting rotation.
		Host.Run(4.1f);
		Assert.True(Play.Get<Enemy>("Enemy_2").isShootingAvailable);
		Assert.True(Play.Get<Animation>("Enemy_2").IsPlaying("Firing"));
		Assert.NotEqual(Quaternion.identity, Play.Find("Enemy_3").transform.rotation);
		Assert.Equal("enemy_fire", Play.Get<AudioSource>("Enemy_2").clip.name);
		Assert.NotNull(Play.Find("Enemy_2/Muzzle"));
		Assert.NotNull(Play.Find("Bullet"));
		// Killed and left standing without a blood splash, it fires no more.
		Play.Get<Enemy>("Enemy_2").bloodSplash = null;
		Play.Shoot("Enemy_2", 2);
		Host.Run(5);
		// The last clip stays the kill's bullet hit, so no enemy_fire played in the five seconds
		// after.
		Assert.Equal("bullet_hit", Play.Get<AudioSource>("Enemy_2").clip.name);
	}

	[Fact]
	public void EnemyOutOfRangeIdlesAndHoldsFire ()
	{
		Play.Level(1);
		// A Range of 10 leaves the player out of reach, so the enemy idles and never loads a clip.
		Play.Get<EnemyRaycaster>("Enemy_2/RayPoint").Range = 10;
		Host.Run(4.1f);
		Assert.False(Play.Get<Enemy>("Enemy_2").isShootingAvailable);
		Assert.True(Play.Get<Animation>("Enemy_2").IsPlaying("Idle"));
		Assert.Null(Play.Get<AudioSource>("Enemy_2").clip);
	}

	[Fact]
	public void PausedShootingHidesTheTargetByItsChance ()
	{
		Play.Level(1);
		var enemy = Play.Get<Enemy>("Enemy_2");
		// Target and its RayPoint child are built by hand so the pause has something to hide.
		var target = new GameObject("Target");
		target.transform.parent = enemy.transform;
		new GameObject("RayPoint").transform.parent = target.transform;
		enemy.pauseShooting = true;
		enemy.InitialRange = 100;
		enemy.PauseTime = 1;
		// With InitialRange 100 the target is hidden on the next frame. Dropping InitialRange to
		// -1 does not bring it back early; it returns only after the one-second PauseTime.
		Host.Frame();
		Assert.Null(Play.Find("Enemy_2/Target"));
		enemy.InitialRange = -1;
		Host.Frame();
		Assert.Null(Play.Find("Enemy_2/Target"));
		Host.Run(1);
		Assert.NotNull(Play.Find("Enemy_2/Target"));
	}

	[Fact]
	public void EnemyBulletsHurtThePlayerUntilTheWaveFails ()
	{
		Play.Level(1);
		// Five and a half seconds of fire take 30 from 100, which gives 70 and health_7. Thirteen
		// more seconds fail the wave and remove the controls.
		Host.Run(5.5f);
		Assert.Equal("70", Play.Text("HealthText"));
		Assert.Equal("health_7", Play.Texture("HealthBar"));
		Assert.NotNull(Play.Find("BloodSplash"));
		Host.Run(13);
		Assert.Null(Play.Find("Controls"));
		Assert.Equal("Failed", Play.Text("Status"));
		// Each bullet carries its own shooter's damage: the Tank's first shot costs 20.
		Play.Level(2);
		// With both soldiers at Range 0 the tank is the only shooter, so the drop to 80 is its
		// damage alone.
		foreach (string soldier in new[] { "Enemy_1", "Enemy_2" }) Play.Get<EnemyRaycaster>(soldier + "/RayPoint").Range = 0;
		Host.Run(8);
		Assert.Equal("80", Play.Text("HealthText"));
	}

	[Fact]
	public void HealthReachingExactlyZeroKillsThePlayer ()
	{
		Play.Level(1);
		// Exactly 100 damage counts as death: the controls go at once, the text reads 0, and
		// within 1.1 seconds the wave-end screen shows without completing the wave.
		Play.Get<PlayerHealth>("Player").Damage(100);
		Assert.Null(Play.Find("Controls"));
		Assert.Equal("0", Play.Text("HealthText"));
		Host.Run(1.1f);
		Assert.NotNull(Play.Find("WaveEnd"));
		Assert.False(WaveManager.isWaveComplete);
	}

	[Fact]
	public void EnemyAnimationsPlayTheirClips ()
	{
		Play.Level(1);
		// Enemy_1 is kept from firing so its Intro clip can be read. Intro plays once, and Firing
		// runs at half speed.
		Play.Get<EnemyRaycaster>("Enemy_1/RayPoint").Range = 0;
		Host.Run(0.1f);
		var intro = Play.Get<Animation>("Enemy_1");
		Assert.True(intro.IsPlaying("Intro"));
		Assert.Equal(WrapMode.Once, intro["Intro"].wrapMode);
		var firing = Play.Get<Animation>("Enemy_2");
		Assert.True(firing.IsPlaying("Firing"));
		Assert.Equal(0.5f, firing["Firing"].speed);
	}

	[Fact]
	public void MovingEnemyStepsOutToFireAndBack ()
	{
		Play.Level(3);
		Host.Frame();
		var anim = Play.Get<Animation>("Enemy_2");
		// The enemy starts on MoveTo and is firing by 2.5 seconds at an x between 2 and 3. With
		// Range 0 it plays MoveBack and its x falls below that point.
		Assert.True(anim.IsPlaying("MoveTo"));
		Host.Run(2.5f);
		Assert.True(anim.IsPlaying("Firing"));
		float stepped = Play.Find("Enemy_2").transform.position.x;
		Assert.InRange(stepped, 2, 3);
		Play.Get<EnemyRaycaster>("Enemy_2/RayPoint").Range = 0;
		Host.Run(1);
		Assert.True(anim.IsPlaying("MoveBack"));
		Assert.True(Play.Find("Enemy_2").transform.position.x < stepped);
	}

	[Fact]
	public void TruckWaitsDrivesInReleasesItsEnemiesAndLeaves ()
	{
		// The unloader starts disabled and the rider inactive, so only the truck's arrival can
		// release the rider.
		GameObject truck = null, rider = null;
		Host.Register("Truck", () => {
			truck = new GameObject("Truck");
			var move = truck.AddComponent<MoveTowards>();
			move.target = new Vector3(0, 0, 10);
			move.speed = 10;
			move.willMoveBack = move.TruckSoundController = true;
			var unload = truck.AddComponent<TruckInitializeEnemies>();
			unload.enabled = false;
			rider = new GameObject("Rider");
			rider.SetActive(false);
			unload.enemies = new[] { rider };
		});
		Play.Fresh("Truck");
		// The truck holds at the origin for 5.9 seconds, then covers 10 units at speed 10 by 7.1
		// seconds and activates the rider. willMoveBack then takes it away, and it is destroyed
		// within nine more seconds; a destroyed Unity object compares false.
		Host.Run(5.9f);
		Assert.Equal(Vector3.zero, truck.transform.position);
		Host.Run(1.2f);
		Assert.Equal(new Vector3(0, 0, 10), truck.transform.position);
		Assert.True(rider.activeSelf);
		Host.Run(9);
		Assert.False(truck);
	}

	[Fact]
	public void MovingEnemyIsArmedOnArrivalAndStopsOnTime ()
	{
		Play.Level(1);
		// Aim and ray are switched off so that only the mover can turn them back on. At speed 10
		// the one-unit trip ends within 0.5 seconds and arms the enemy with a Crouch idle, and a
		// timeToStop of 1 disables the mover by 1.1 seconds.
		var enemy = Play.Find("Enemy_3");
		Play.Get<LookTowards>("Enemy_3").enabled = false;
		Play.Get<EnemyRaycaster>("Enemy_3/RayPoint").enabled = false;
		var move = enemy.AddComponent<MoveTowards>();
		move.target = enemy.transform.position + new Vector3(1, 0, 0);
		move.speed = 10;
		move.isOnEnemy = move.isOnControl = true;
		move.timeToStop = 1;
		Host.Run(0.5f);
		Assert.True(Play.Get<LookTowards>("Enemy_3").enabled);
		Assert.True(Play.Get<EnemyRaycaster>("Enemy_3/RayPoint").enabled);
		Assert.Equal("Crouch", Play.Get<EnemyAnimationController>("Enemy_3").idle);
		Assert.True(move.enabled);
		Host.Run(0.6f);
		Assert.False(move.enabled);
	}
}
