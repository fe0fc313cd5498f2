/*
 * Runs one enemy's life: it fires at the player while ShootingAvailable(true) is in force, takes
 * damage, and on death pays rewards, plays effects and removes itself. Other components drive it
 * by message: ShootingAvailable, ApplyAnimation, HeadShot, BodyShot, MeleeAttack and EnemyDied set
 * flags that Update reads each frame. Hit lowers health and, at zero or below, marks the enemy
 * dead. From then on Update calls Die every frame, so Die guards its one-time rewards with its own
 * flags. Score, cash and the sound setting live in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Enemy : MonoBehaviour {
	private bool isEnemyAlive = true ;
	[HideInInspector]
	public bool isShootingAvailable  ;
	public int enemeyHealth = 100  ;
	public int damage = 25  ;
	/// <summary>
	/// Indexed by the tens digit of health, with index 0 used at zero or below; see
	/// ChangeHealthbarImage.
	/// </summary>
	public Sprite[] healthBarTex  ;
	public GameObject healthBarObj  ;
	private bool isHeadShot  ;
	private bool isBodyShot  ;
	private bool isMeleeAttack  ;
	[Tooltip("Enemy will shuffle b/w hide and show to shoot at player after gaps.")]
	public bool pauseShooting  ;
	[Tooltip("If PauseShooting is selected, you must assign some non zero value it.")]
	public int InitialRange  ;
	[Tooltip("If PauseShooting is selected, you must assign some non zero value it. So that each enemy has his own pause timing.")]
	public float PauseTime  ;
	public int shootingRate = 4  ;
	/// <summary>
	/// Seconds left until the next shot; Shooting counts it down and resets it to shootingRate.
	/// </summary>
	private float time  ;
	/// <summary>
	/// Time.time at which Update starts the next PausedShooting roll; it begins at 0, so the first
	/// roll happens on the first frame.
	/// </summary>
	private float nextPauseRoll  ;
	public float dieInTime  ;
	[HideInInspector]
	public Transform playerPosition  ;
	[Tooltip("Just a spectator enemy, will do nothing")]
	public bool doNothing  ;
	public GameObject bullet  ;
	public int bulletDamage  ;
	public AudioClip fireSound  ;
	public AudioClip BulletHitSound  ;
	public AudioClip BatHitSound  ;
	public AudioClip headShot  ;
	public GameObject Muzzle  ;
	[HideInInspector]
	public EnemyAnimationController animController  ;
	public GameObject bloodSplash  ;
	public GameObject tankExplsoion  ;
	public UnityEngine.UI.Image progressBar  ;
	public float progressAmount  ;
	/// <summary>
	/// Die runs every frame once dead; these three flags limit the progress and cash award, the
	/// leftover spawn and the progress object enabling to one time each.
	/// </summary>
	private bool addProgressOnce = true  ;
	public GameObject LeftOvers  ;
	private bool pickObjectOnce = true  ;
	public GameObject LeftOverProgress  ;
	private bool enableObjectOnce = true  ;

	public void Awake () {
		animController = GetComponent(typeof(EnemyAnimationController)) as EnemyAnimationController;
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	public void Start () {
		time = shootingRate;
		// fetch the target in case it hasn't been assigned
		if (!playerPosition)
			playerPosition = GameObject.FindWithTag("Player").transform;
		// A stored Sound value of 1 mutes this enemy's AudioSource; the play calls below also run
		// only when it is 0.
		if(PlayerPrefs.GetInt("Sound") == 1)
			(GetComponent(typeof(AudioSource)) as AudioSource).volume = 0;
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	public void Update () {
		// While pauseShooting is set, each roll holds for PauseTime before the next one.
		if(pauseShooting && Time.time >= nextPauseRoll){
			nextPauseRoll = Time.time + PauseTime;
			StartCoroutine(PausedShooting());
		}
		
		// A dead enemy fires no more.
		if(!doNothing && isShootingAvailable && isEnemyAlive)
			Shooting();

		// Repeats each frame while dead, until the object is destroyed or ExplodeTank disables
		// this component.
		if(!isEnemyAlive)
			Die();
	}

	public IEnumerator PausedShooting () {
		// The int overload, so roll is a whole number from 0 to 99.
		float roll = Random.Range(0,100);
		Transform RayPoint = transform.FindChild("Target").FindChild("RayPoint");
		Transform target = transform.FindChild("Target");

		// Hidden Target and RayPoint stay hidden until a later roll shows them; the wait delays
		// only the end of this coroutine.
		if(roll <= InitialRange){
			RayPoint.gameObject.SetActive(false);
			target.gameObject.SetActive(false);
			yield return new WaitForSeconds(PauseTime);
		}
		else{
			RayPoint.gameObject.SetActive(true);
			target.gameObject.SetActive(true);
			yield return new WaitForSeconds(PauseTime);
		}
	}

	public void ApplyAnimation (string val) {
		// Only a living enemy changes animation, which is why callers play Dying before marking
		// the enemy dead.
		if(isEnemyAlive && animController != null)
			StartCoroutine(animController.EnemyStateController(val));
	}

	public void Hit () {
		enemeyHealth -= damage;
		ChangeHealthbarImage();

		// Dying is applied before EnemyDied(false), since ApplyAnimation ignores calls once the
		// enemy is dead.
		if(enemeyHealth <= 0){
			ApplyAnimation("Dying");
			EnemyDied(false);
		}

		if(PlayerPrefs.GetInt("Sound") == 0)
			HitSound();

		if(bloodSplash != null)
			BloodSplash();
	}

	public void HitSound () {
		Debug.Log ("enemy hit");
		if(isMeleeAttack){
			GetComponent<AudioSource>().clip = BatHitSound;
			// Cleared so only the hit that set it uses the bat sound.
			isMeleeAttack = false;
		}
		else
			GetComponent<AudioSource>().clip = BulletHitSound;

		if(PlayerPrefs.GetInt("Sound") == 0)
			GetComponent<AudioSource>().Play();
	}

	public void ChangeHealthbarImage () {
		if(healthBarObj != null){
			if(enemeyHealth <= 0)
				(healthBarObj.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = healthBarTex[0];
			else{
				// Dropping the last digit gives the sprite index: with damage 25 from 100, health
				// 75 gives 7, 50 gives 5 and 25 gives 2.
				string number = enemeyHealth.ToString();
				number = number.Remove(number.Length - 1);
				(healthBarObj.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).sprite = healthBarTex[int.Parse(number)];
			}
		}
	}

	public void ShootingAvailable (bool val) {
		isShootingAvailable = val;
	}

	public void EnemyDied (bool val) {
		isEnemyAlive = val;
	}

	public void HeadShot (bool val) {
		isHeadShot = val;
	}

	public void BodyShot (bool val) {
		isBodyShot = val;
	}

	public void MeleeAttack (bool val) {
		isMeleeAttack = val;
	}

	public void Shooting () {
		time -= Time.deltaTime;

		// With shootingRate 4 a shot comes about every 4 seconds of availability; the timer keeps
		// its value while Shooting is not being called.
		if(time<0){
			if(bullet != null)
				StartCoroutine(FireBullet());
		
			time = shootingRate;
		}
	}

	public IEnumerator FireBullet () {
		Transform RayPoint = gameObject.transform.FindChild("RayPoint");

		// The bullet starts one unit from RayPoint along the direction to the player, keeping
		// RayPoint's rotation.
		GameObject firedBullet = Instantiate(bullet, RayPoint.position + (playerPosition.position - RayPoint.position).normalized, RayPoint.rotation) as GameObject;
		EnemyBullet enemyBulletScript = firedBullet.GetComponent(typeof(EnemyBullet)) as EnemyBullet;
		enemyBulletScript.Damage = bulletDamage;
		
		GetComponent<AudioSource>().clip = fireSound;
		if(PlayerPrefs.GetInt("Sound") == 0)
			GetComponent<AudioSource>().Play();

		Muzzle.SetActive(true);
		// The muzzle object stays visible for a quarter second per shot.
		yield return new WaitForSeconds(0.25f);
		Muzzle.SetActive(false);
	}

	public void Die () {
		if(gameObject.GetComponent(typeof(MoveTowards)) as MoveTowards)
			(gameObject.GetComponent(typeof(MoveTowards)) as MoveTowards).enabled = false;
		
		// Sent every frame Die runs; components without a Stop method ignore it.
		gameObject.SendMessage("Stop", SendMessageOptions.DontRequireReceiver);

		if(addProgressOnce){
			if(progressBar != null){
				progressBar.fillAmount += progressAmount;
				CheckIfProgressComplete();
			}

			// Each death pays 20 cash once, whether or not a progress bar is set.
			PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash") + 20);
			addProgressOnce = false;
		}

		ApplyAnimation("Dying");

		if(bloodSplash != null){
			DyingSound();
			BloodSplash();

			// Only enemies with a blood splash get the death texts and timed destruction here;
			// civilians are destroyed below.
			Destroy(gameObject, dieInTime);
		}

		if(LeftOvers != null && pickObjectOnce){
			Instantiate(LeftOvers, transform.position, transform.rotation);			
		
			if(LeftOverProgress != null)
				LeftOverProgress.SetActive(true);

			pickObjectOnce = false;
		}

		// Covers enemies with no LeftOvers, which skip the block above.
		if(LeftOverProgress != null && enableObjectOnce){
			LeftOverProgress.SetActive(true);
			enableObjectOnce = false;
		}

		if(tankExplsoion != null)
			ExplodeTank();

		if(gameObject.tag == "Civilian"){
			Destroy(gameObject, dieInTime);
			gameObject.SendMessage("Pause", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void CheckIfProgressComplete () {
		// Image.fillAmount is clamped to 0..1, so with progressAmount 0.25 the fourth death
		// reaches 1 and ends the wave.
		if(progressBar.fillAmount >= 1)
			GameObject.Find("WaveManager").SendMessage("ActionToPerformAfterWaveOver",true);
	}

	public void DyingSound () {
		DisplayHeadShotText();
		DisplayBodyShotText();
	}

	public void DisplayHeadShotText () {
		if(isHeadShot){
			// Head shots add 100 score only for objects tagged Enemy, while the text is shown for
			// any tag; body shots below add 10 the same way.
			if(gameObject.tag == "Enemy")
				AddScore(100);
				
			(GameObject.Find("HeadshotText").GetComponent(typeof(GUITexture)) as GUITexture).enabled = true;
			isHeadShot = false;
		}
	}

	public void DisplayBodyShotText () {
		if(isBodyShot){
			if(gameObject.tag == "Enemy")
				AddScore(10);
				
			(GameObject.Find("BodyShotScore").GetComponent(typeof(GUITexture)) as GUITexture).enabled = true;
			isBodyShot = false;
		}
	}

	public void BloodSplash () {
		Instantiate(bloodSplash, transform.position, transform.rotation);
	}

	public void ExplodeTank () {
		Instantiate(tankExplsoion, transform.position, transform.rotation);
		
		// Untagged stops the "Enemy"-tag checks from matching. Disabling this component stops
		// Update, so Die no longer repeats.
		gameObject.tag = "Untagged";
		(gameObject.GetComponent(typeof(Enemy)) as Enemy).enabled = false;
		(gameObject.GetComponent(typeof(TankDestroyed)) as TankDestroyed).ChangeMaterial();
		
		// Stops the turret child from turning once the tank is destroyed.
		LookTowards turret = gameObject.GetComponentInChildren(typeof(LookTowards)) as LookTowards;
		turret.StopLooking();
	}

	public void AddScore (int score) {
		PlayerPrefs.SetInt("Score",PlayerPrefs.GetInt("Score") + score);
	}
}
