/*
 * Builds every scene in code. Register gives Host one builder per scene name, and each builder
 * makes GameObjects, adds the game's components and fills their public fields as a saved Unity
 * scene would. Story and LevelSelect are menus; Map builds a three-wave level and passes a Level
 * record of the player, the prefabs and the health sprites to Enemy, RayPoint and Tank. Objects
 * the scripts reveal later start inactive or disabled. Engine.Load sets building around
 * Host.Build, so during a build SetActive only flips flags and AddComponent wakes nothing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes from the game's scripts, as Unity would load them: the objects, names, tags
/// and fields that the scripts look up, blank placeholder art, named placeholder clips, and the
/// uGUI buttons wired to the scripts' handlers.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.Register("Story", Story);
		Host.Register("LevelSelect", LevelSelect);
		// All three map names share one builder, so every map has the same layout and waves.
		foreach (string map in new[] { "Map_1", "Map_2", "Map_3" }) Host.Register(map, Map);
	}

	static GameObject Obj (string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		// Tags default to "Untagged" because the stub's tag setter throws on an empty one.
		var g = new GameObject(name) { tag = tag };
		if (parent) g.transform.parent = parent.transform;
		// Setting parent keeps the world position, which turns the new object's origin into an
		// offset: under an unrotated parent at (100, 2, -10), localPosition would become (-100,
		// -2, 10). Zeroing it puts the child on its parent.
		g.transform.localPosition = Vector3.zero;
		// Called last, after tag and parent are set; while building, this only stores the flag.
		g.SetActive(active);
		return g;
	}
	static Texture2D Tex (string name) { return new Texture2D { name = name }; }
	/// <summary>
	/// Length defaults to one second; the typing and gun clips pass shorter ones.
	/// </summary>
	static AudioClip Clip (string name, float length = 1) { return new AudioClip { name = name, length = length }; }
	/// <summary>
	/// Names get an index suffix: Textures("health", 11) gives health_0 through health_10.
	/// </summary>
	static Texture[] Textures (string name, int count) { return Enumerable.Range(0, count).Select(i => Tex(name + "_" + i)).ToArray(); }
	static AudioSource Sound (GameObject g, string clip) { var s = g.AddComponent<AudioSource>(); s.clip = Clip(clip); return s; }
	static T Ui<T> (string name, GameObject parent) where T : Component { return Obj(name, parent).AddComponent<T>(); }
	/// <summary>
	/// The stub Collider is a sphere of this radius; a trigger one raises OnTriggerEnter with
	/// whatever it overlaps.
	/// </summary>
	static Collider Sphere (GameObject g, float radius, bool trigger = false) { var c = g.AddComponent<Collider>(); c.radius = radius; c.isTrigger = trigger; return c; }

	/// <summary>A GUITexture button at x, y (fractions of the screen), 80 by 60 pixels.</summary>
	static GUITexture Button (string name, GameObject parent, float x, float y)
	{
		var g = Obj(name, parent);
		// GUITexture reads x and y of the world position as fractions of the screen; under a
		// parent, the setter turns them into a local offset.
		g.transform.position = new Vector3(x, y, 0);
		var texture = g.AddComponent<GUITexture>();
		texture.texture = Tex(name);
		// The inset is centred on that point: starting 40 pixels left and 30 below gives the 80 by
		// 60 rectangle.
		texture.pixelInset = new Rect(-40, -30, 80, 60);
		return texture;
	}

	/// <summary>A uGUI button that calls the handlers when clicked.</summary>
	static GameObject UiButton (string name, GameObject parent, params System.Action[] handlers)
	{
		var g = Obj(name, parent);
		// The Text serves as the label, and the handlers reach Host.Wire in the order given.
		g.AddComponent<Text>().text = name;
		foreach (System.Action handler in handlers) Host.Wire(g, handler);
		return g;
	}

	static GameObject Ads ()
	{
		// The name AdsController and tag AddController match what the ad stub describes.
		var ads = Obj("AdsController", null, "AddController");
		ads.AddComponent<AdsController>();
		return ads;
	}

	static void Story ()
	{
		Ads();
		var music = Obj("Music_Player");
		Sound(music, "menu_music");
		var camera = Obj("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<FaderCamera>().fadeTexture = Tex("fade");
		var positions = camera.AddComponent<ChangeCameraPositions>();
		// The three arrays run in step: index i holds Scene_(i+1), the camera position for it and
		// the camera rotation for it.
		positions.envoirnments = new GameObject[3];
		positions.cameraPositions = new Vector3[3];
		positions.cameraRotations = new Vector3[3];
		string[] captions = { "The city fell to the gangs.", "One man was hired to end it.", "Take aim." };
		for (int i = 0; i < 3; i++) {
			// Only Scene_1 starts active.
			var scene = Obj("Scene_" + (i + 1), null, "Untagged", i == 0);
			var story = Obj("story_" + (i + 1), scene);
			story.AddComponent<GUITexture>().texture = Tex("story_" + (i + 1));
			story.AddComponent<Fader>();
			var caption = Obj("Text_" + (i + 1), scene);
			caption.AddComponent<GUIText>().text = captions[i];
			caption.AddComponent<AudioSource>();
			// AutoTypeText gets the AudioSource added just before it and a 0.1-second typing clip.
			caption.AddComponent<AutoTypeText>().sound = Clip("typing", 0.1f);
			positions.envoirnments[i] = scene;
			// Scenes lie 100 units apart on x, with the camera turned 20 degrees more each time:
			// Scene_2 (i = 1) has the camera at (100, 2, -10), turned 20 degrees about y.
			positions.cameraPositions[i] = new Vector3(i * 100, 2, -10);
			positions.cameraRotations[i] = new Vector3(0, i * 20, 0);
		}
		// The camera begins at Scene_1's position, matching the one active scene.
		camera.transform.position = positions.cameraPositions[0];
		// The menu buttons sit under this inactive object, so they stay hidden until it is
		// switched on.
		var controls = Obj("Controls", null, "Untagged", false);
		positions.Controls = controls;
		string[] menu = { "Play", "More", "Rate", "Skip" };
		for (int i = 0; i < menu.Length; i++) {
			// Skip has no parent, so it shows while Controls is hidden. The four buttons fall at x
			// 0.2, 0.4, 0.6 and 0.8, at height 0.2.
			GUITexture button = Button(menu[i], menu[i] == "Skip" ? null : controls, 0.2f + i * 0.2f, 0.2f);
			var starter = button.gameObject.AddComponent<GameStarter>();
			starter.btn_type = menu[i];
			starter.BtnGuiTexture = button;
			starter.normalBtnImage = Tex(menu[i]);
			starter.SelecterBtnImage = Tex(menu[i] + "_selected");
			starter.Music_Player = music;
			if (menu[i] == "Skip") positions.skipBtn = button.gameObject;
		}
		foreach (string type in new[] { "Music", "Sound" }) {
			// Music sits at x 0.8 and Sound at 0.9 along the top; both toggles act on the same
			// music object.
			var toggle = Button(type, controls, type == "Music" ? 0.8f : 0.9f, 0.9f).gameObject.AddComponent<GameStarterSoundController>();
			toggle.btn_type = type;
			toggle.sound = music;
			toggle.onNorml = Tex(type + "_on");
			toggle.offNorml = Tex(type + "_off");
			toggle.onClick = Tex(type + "_on_pressed");
			toggle.offClick = Tex(type + "_off_pressed");
		}
	}

	static void LevelSelect ()
	{
		Ads();
		var music = Obj("MenuMusic");
		Sound(music, "menu_music");
		var details = Button("instructionDetails", null, 0.5f, 0.6f).gameObject;
		var loadingObject = Obj("LoadingObject");
		// The loading screen starts hidden under LoadingObject; LoadingController.LoadNextLevel
		// turns it on before starting the async load.
		var loadingScreen = Button("LoadingScreen", loadingObject, 0.5f, 0.5f).gameObject;
		loadingScreen.SetActive(false);
		loadingObject.AddComponent<LoadingController>().loadingScreen = loadingScreen;
		GameObject play = null;
		// Play comes first, so the play variable is already set when controller.play is assigned;
		// both controllers, Back included, point at the Play button.
		foreach (string type in new[] { "play", "back" }) {
			GUITexture button = Button(type == "play" ? "Play" : "Back", null, type == "play" ? 0.8f : 0.1f, 0.1f);
			var controller = button.gameObject.AddComponent<LevelSelectionController>();
			controller.btn_type = type;
			controller.BtnGuiTexture = button;
			// button.name is "Play" or "Back", so this gives Play and Play_selected, or Back and
			// Back_selected.
			controller.normalBtnImage = Tex(button.name);
			controller.SelecterBtnImage = Tex(button.name + "_selected");
			controller.loading = loadingObject;
			if (type == "play") play = button.gameObject;
			controller.play = play;
		}
		// Size 4 lets the index match the map number. Slot 0 is never filled, and locks[1] stays
		// null since Map_1 has no lock.
		var maps = new GameObject[4];
		var locks = new GameObject[4];
		for (int i = 1; i <= 3; i++) {
			maps[i] = Button("Map_" + i, null, i * 0.25f, 0.3f).gameObject;
			// Each lock sits at the same spot as its map, x = 0.25 times the map number.
			if (i > 1) locks[i] = Button("Map_" + i + "_Lock", null, i * 0.25f, 0.3f).gameObject;
		}
		// A second pass, because each MapSelection needs all three map objects, which the first
		// loop creates.
		for (int i = 1; i <= 3; i++) {
			var selection = maps[i].AddComponent<MapSelection>();
			selection.btn_type = "Map_" + i;
			selection.Map_1 = maps[1];
			selection.Map_2 = maps[2];
			selection.Map_3 = maps[3];
			selection.Map_1_img = Tex("Map_1");
			selection.Map_2_img = Tex("Map_2");
			selection.Map_3_img = Tex("Map_3");
			selection.Map_1_img_click = Tex("Map_1_selected");
			selection.Map_2_img_click = Tex("Map_2_selected");
			selection.Map_3_img_click = Tex("Map_3_selected");
			selection.Map_1_Details = Tex("Map_1_details");
			selection.Map_2_Details = Tex("Map_2_details");
			selection.Map_3_Details = Tex("Map_3_details");
			selection.Map_2_Lock = locks[2];
			selection.Map_3_Lock = locks[3];
			selection.instructionDetails = details;
			selection.btnPlay = play;
			selection.sound = music;
		}
	}

	/// <summary>The Player, tagged Player on layer 8, and what the bullets and sprites need.</summary>
	class Level
	{
		public GameObject player, bullet, blood, ads;
		public Image progress;
		/// <summary>
		/// Eleven sprites, enemy_health_0 to enemy_health_10, shared by every enemy; Enemy starts
		/// each bar at index 10.
		/// </summary>
		public Sprite[] healthBars = Enumerable.Range(0, 11).Select(i => new Sprite { name = "enemy_health_" + i }).ToArray();
	}

	static void Map ()
	{
		// The ads object is kept so WaveEndController can be given it as ourAddController.
		var level = new Level { ads = Ads() };
		var music = Obj("GameMusic");
		Sound(music, "game_music");
		var lights = Obj("Lights");

		var player = level.player = Obj("Player", null, "Player");
		// Layer 8 is the one RayPoint's layerMask selects besides the default layer, so enemy rays
		// can reach the player.
		player.layer = 8;
		var health = player.AddComponent<PlayerHealth>();
		player.AddComponent<FPScontroller>();
		player.AddComponent<FPSinput>();
		// A radius of 1 lets the bullet's 0.1 trigger reach the player: they overlap once their
		// centres are less than 1.1 apart.
		Sphere(player, 1);
		// The MainCamera tag lets Camera.main find this camera, which WeaponScript uses for the
		// zoom field of view; it rides half a unit above the player.
		var camera = Obj("PlayerCamera", player, "MainCamera");
		camera.transform.localPosition = new Vector3(0, 0.5f, 0);
		camera.AddComponent<Camera>();
		var weapons = Obj("WeaponManager", camera, "WeaponManager").AddComponent<WeaponManager>();
		weapons.weapons = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Only Weapon_0 starts active, matching WeaponManager's index of 0, so only it runs
			// Update and answers the fire flags.
			var weapon = Obj("Weapon_" + i, weapons.gameObject, "Untagged", i == 0);
			weapon.AddComponent<AudioSource>();
			var script = weapon.AddComponent<WeaponScript>();
			script.fireSound = Clip("gun_" + i, 0.3f);
			// Zoomed fields of view are 30, 20 and 10 for weapons 0, 1 and 2.
			script.zoomView = 30 - i * 10;
			weapons.weapons[i] = weapon;
		}

		var hud = Obj("HUD");
		Text killed = Ui<Text>("Killed", hud), total = Ui<Text>("Total", hud), time = Ui<Text>("Time", hud), cash = Ui<Text>("Cash", hud);
		level.progress = Ui<Image>("ProgressBar", hud);
		level.progress.fillAmount = 0;
		var objective = Ui<RawImage>("Objective", hud);
		// Starts inactive and is handed to the first wave's Enemy_3 as LeftOverProgress.
		var leftOverProgress = Obj("LeftOverProgress", hud, "Untagged", false);
		health.HealthText = Ui<Text>("HealthText", hud);
		health.HealthText.text = "100";
		health.healthBar = Button("HealthBar", hud, 0.1f, 0.95f).gameObject;
		health.healthBarList = Textures("health", 11);
		health.bloodSplash = Obj("BloodSplash", hud, "Untagged", false);
		health.bloodScreen = Obj("BloodScreen", hud, "Untagged", false);
		health.showBloodSplash = health.showBloodScreen = true;
		var gun = Button("GunDisplay", hud, 0.9f, 0.95f).gameObject.AddComponent<ShowSelectedGun>();
		gun.GunDisplay = gun.gameObject;
		gun.Weapon0 = Tex("sniper");
		gun.Weapon1 = Tex("rifle");
		gun.Weapon2 = Tex("shotgun");
		// Both score popups start disabled, each with its own score sound.
		foreach (string name in new[] { "HeadshotText", "BodyShotScore" }) {
			GUITexture text = Button(name, hud, 0.5f, 0.7f);
			text.enabled = false;
			Sound(text.gameObject, "score");
			text.gameObject.AddComponent<HeadshotText>();
		}
		Obj("SoundManager").AddComponent<GameSoundManager>().guns = weapons.weapons;

		var ui = Obj("UI");
		var waveEnd = ui.AddComponent<WaveEndController>();
		// The frame loop gives disabled behaviours no Start or Update, so the wave-end and pause
		// logic wait until enabled.
		waveEnd.enabled = false;
		var buttons = ui.AddComponent<ButtonController>();
		var pause = ui.AddComponent<PauseMenuController>();
		pause.enabled = false;
		// Each handler is a lambda over the components made above, so a press calls that very
		// instance.
		var pauseBtn = UiButton("PauseBtn", ui, () => buttons.PauseBtnPressed());
		var pauseMenu = Obj("PauseMenu", ui, "Untagged", false);
		UiButton("Resume", pauseMenu, () => pause.Resume());
		UiButton("Restart", pauseMenu, () => pause.Restart());
		UiButton("Menu", pauseMenu, () => pause.GoToMenu());
		var waveEndMenu = Obj("WaveEnd", ui, "Untagged", false);
		var panel = Obj("WaveEndMenu", waveEndMenu);
		var quitMenu = Obj("QuitMenu", waveEndMenu, "Untagged", false);
		UiButton("YES", quitMenu, () => buttons.QuitYES());
		UiButton("NO", quitMenu, () => buttons.QuitNO());
		var loading = Button("Loading", ui, 0.5f, 0.5f).gameObject;
		loading.SetActive(false);
		var waveEndCamera = Obj("WaveEndCamera", null, "Untagged", false);
		waveEndCamera.AddComponent<Camera>();
		var controls = Obj("Controls");

		// Chained assignments hand one object to several scripts, so the button, pause and
		// wave-end controllers share each menu.
		buttons.pauseMenu = pause.pauseMenu = pauseMenu;
		buttons.quitMenu = waveEnd.quitMenu = quitMenu;
		buttons.waveEndMenu = waveEnd.waveEndMenu = panel;
		pause.player = player;
		pause.WaveEndCamera = waveEndCamera;
		pause.controls = health.controls = controls;
		pause.lights = lights;
		pause.pauseBtn = pauseBtn;
		pause.loading = waveEnd.loading = loading;
		waveEnd.levelStatus = Ui<Text>("Status", panel);
		waveEnd.WaveNumber = Ui<Text>("LevelNumber", panel);
		waveEnd.WaveMessageTxt = Ui<Text>("Bounty", panel);
		waveEnd.WaveMessage = Ui<RawImage>("Message", panel);
		// Next has two handlers: UnlockNextMap, then Next.
		waveEnd.btn_next = UiButton("Next", panel, () => waveEnd.UnlockNextMap(), () => waveEnd.Next());
		waveEnd.btn_restart = UiButton("Restart", panel, () => waveEnd.Restart());
		waveEnd.btn_home = UiButton("Home", panel, () => waveEnd.GoToMenu());
		waveEnd.btn_quit = UiButton("Quit", panel, () => waveEnd.Quit());
		UiButton("Rate", panel, () => buttons.Rate());
		UiButton("Game_1", panel, () => buttons.Game_1_Link());
		UiButton("Game_2", panel, () => buttons.Game_2_Link());
		// Cash per wave: 100, 200 and 300.
		waveEnd.CashToAdd = new[] { 100, 200, 300 };
		waveEnd.ourAddController = level.ads;

		// The position in this array picks the scripts. 0 to 3 get Controller, and 0 to 2 also get
		// TouchButtons. 4 gets the zoom pair, 5 Prone, and 6 and 7 movement.
		string[] names = { "Fire", "Change", "Pause", "Reload", "Zoom", "Prone", "Right", "Left" };
		var control = new GUITexture[names.Length];
		// Buttons step 0.11 across from x 0.1, so Left, the eighth, lands at 0.1 + 7 × 0.11 =
		// 0.87.
		for (int i = 0; i < names.Length; i++) control[i] = Button(names[i], controls, 0.1f + i * 0.11f, 0.1f);
		for (int i = 0; i < 4; i++) {
			var press = control[i].gameObject.AddComponent<Controller>();
			press.btn_type = names[i];
			press.BtnGuiTexture = control[i];
			press.normalBtnImage = Tex(names[i]);
			press.SelecterBtnImage = Tex(names[i] + "_pressed");
			press.pauseMenu = pauseMenu;
			// Reload, at i = 3, gets a Controller but no TouchButtons; the break also ends the
			// loop, being its last pass.
			if (i == 3) break;
			var touch = control[i].gameObject.AddComponent<TouchButtons>();
			touch.btn_type = names[i];
			touch.OnNorml = Tex(names[i]);
			touch.OnClick = Tex(names[i] + "_pressed");
			touch.pauseMenu = pauseMenu;
			touch.sound = music;
		}
		// The Zoom button carries the ZoomBtn tag and both zoom scripts, which share the same four
		// textures.
		control[4].tag = "ZoomBtn";
		var zoom = control[4].gameObject.AddComponent<GamePlayZoomController>();
		var zoomTouch = control[4].gameObject.AddComponent<GamePlayZoom>();
		var prone = control[5].gameObject.AddComponent<ProneController>();
		zoom.btn_type = zoomTouch.btn_type = "Zoom";
		prone.btn_type = "Prone";
		zoom.BtnGuiTexture = control[4];
		prone.BtnGuiTexture = control[5];
		zoom.onNorml = zoomTouch.OnNorml = Tex("Zoom_on");
		zoom.onClick = zoomTouch.OnClick = Tex("Zoom_on_pressed");
		zoom.offNorml = zoomTouch.OffNorml = Tex("Zoom_off");
		zoom.offClick = zoomTouch.OffClick = Tex("Zoom_off_pressed");
		prone.onNorml = Tex("Prone_on");
		prone.onClick = Tex("Prone_on_pressed");
		prone.offNorml = Tex("Prone_off");
		prone.offClick = Tex("Prone_off_pressed");

		level.bullet = Host.Prefab(Obj("Bullet"));
		// Layer 2 is Unity's Ignore Raycast layer, and RayPoint's mask leaves it out, so enemy
		// rays pass through bullets.
		level.bullet.layer = 2;
		level.bullet.AddComponent<EnemyBullet>().Damage = 10;
		// A 0.1 trigger sphere, so EnemyBullet's OnTriggerEnter fires when it meets the player's
		// collider.
		Sphere(level.bullet, 0.1f, true);
		level.bullet.AddComponent<SM_destroyThisTimed>().destroyTime = 3;
		level.blood = Host.Prefab(Obj("Blood"));
		level.blood.AddComponent<SM_destroyThisTimed>().destroyTime = 1;

		var waves = new GameObject[3];
		// Every wave starts inactive and parents its own enemies and props.
		for (int i = 0; i < 3; i++) waves[i] = Obj("Wave_" + (i + 1), null, "Untagged", false);
		GameObject enemy1 = Enemy("Enemy_1", waves[0], new Vector3(-8, 0, 25), level);
		enemy1.GetComponent<EnemyAnimationController>().isOnStart = true;
		Enemy("Enemy_2", waves[0], new Vector3(0, 0, 30), level).GetComponent<Enemy>().LeftOvers = Host.Prefab(Obj("Ammo"));
		Enemy("Enemy_3", waves[0], new Vector3(8, 0, 25), level).GetComponent<Enemy>().LeftOverProgress = leftOverProgress;
		// The barrel holds ExplodeBarrel, so it answers the Explode message that WeaponScript.Fire
		// sends upwards from whatever its ray hits. Its enemies list holds the first Enemy_1.
		var barrel = Obj("Barrel", waves[0], "Metal");
		barrel.transform.position = new Vector3(-4, 0, 8);
		Sphere(barrel, 0.6f);
		Sound(barrel, "explosion");
		var explode = barrel.AddComponent<ExplodeBarrel>();
		explode.explosion = Effect("Explosion");
		explode.enemies = new[] { enemy1 };
		var medicine = Obj("Medicine", waves[0], "Medicine");
		medicine.layer = 2;
		// The player's sphere and this trigger, both of radius 1, meet within 2 units; the
		// medicine starts about 4.95 from the origin, out of reach.
		medicine.transform.position = new Vector3(3.5f, 0, 3.5f);
		Sphere(medicine, 1, true);
		Sound(medicine, "medicine");
		medicine.AddComponent<Medicine>();

		Enemy("Enemy_1", waves[1], new Vector3(-10, 0, 30), level);
		Enemy("Enemy_2", waves[1], new Vector3(10, 0, 30), level);
		Tank(waves[1], level);

		Enemy("Enemy_1", waves[2], new Vector3(-12, 0, 35), level);
		var mover = Enemy("Enemy_2", waves[2], new Vector3(0, 0, 40), level).GetComponent<EnemyAnimationController>();
		// This enemy moves between (0, 0, 40) and (3, 0, 40).
		mover.isMoving = true;
		mover.intialPosition = mover.transform.position;
		mover.targetPosition = new Vector3(3, 0, 40);
		Enemy("Enemy_3", waves[2], new Vector3(12, 0, 35), level);
		var civilian = Enemy("Civilian", waves[2], new Vector3(-3, 0, 20), level);
		// The Civilian tag replaces Enemy, and doNothing is set.
		civilian.tag = "Civilian";
		civilian.GetComponent<Enemy>().doNothing = true;

		var manager = Obj("WaveManager").AddComponent<WaveManager>();
		var refill = manager.gameObject.AddComponent<HealthRefill>();
		refill.player = player;
		// No refill for wave 1; waves 2 and 3 refill.
		refill.WavesToRefill = new[] { false, true, true };
		manager.Waves = waves;
		// Three per wave matches the Enemy-tagged objects: wave 2 counts the tank, and wave 3
		// leaves out the civilian.
		manager.NumEenemyWave = new[] { 3, 3, 3 };
		manager.WaveTimes = new[] { 60, 60, 60 };
		manager.WaveObjectives = Textures("objective", 3);
		manager.player = player;
		manager.playerCamera = camera;
		manager.WaveEndMenu = waveEndMenu;
		manager.WaveEndCamera = waveEndCamera;
		manager.controls = controls;
		manager.pauseBtn = pauseBtn;
		manager.CurrentEnemies = killed;
		manager.TotalEnemies = total;
		manager.TimeObj = time;
		manager.CashObj = cash;
		manager.ObjectiveObj = objective;
		// Waves 1 and 2 put the player at the origin; wave 3 moves it 2 back and turns it 5
		// degrees about y.
		manager.PlayerPosition = new[] { Vector3.zero, Vector3.zero, new Vector3(0, 0, -2) };
		manager.PlayerRotation = new[] { Vector3.zero, Vector3.zero, new Vector3(0, 5, 0) };
		waveEnd.WaveManagerObj = manager.gameObject;

		for (int i = 6; i < 8; i++) {
			var move = control[i].gameObject.AddComponent<ChangePositionController>();
			move.player = player;
			move.btn_type = names[i];
			move.BtnGuiTexture = control[i];
			move.normalBtnImage = Tex(names[i]);
			move.SelecterBtnImage = Tex(names[i] + "_pressed");
			move.btn_Right = control[6].gameObject;
			move.btn_Left = control[7].gameObject;
			// FPSinput.TouchController reads a direction by its parts, so "ForwardRight" moves
			// forward and right at once.
			move.moveTowards_1 = "ForwardRight";
			move.moveTowards_2 = "ForwardLeft";
			move.movingValue = 1;
			move.Barrels = new[] { barrel };
		}
	}

	/// <summary>An effect that removes itself after two seconds, with its sound.</summary>
	static GameObject Effect (string name)
	{
		var effect = Host.Prefab(Obj(name));
		effect.AddComponent<SM_destroyThisTimed>().destroyTime = 2;
		// The clip takes the lowercased name: TankExplosion plays tankexplosion.
		Sound(effect, name.ToLower());
		return effect;
	}

	/// <summary>An enemy with its Head, its RayPoint that watches the player, a health bar and a muzzle flash.</summary>
	static GameObject Enemy (string name, GameObject wave, Vector3 position, Level level)
	{
		var g = Obj(name, wave, "Enemy");
		g.transform.position = position;
		var enemy = g.AddComponent<Enemy>();
		var anim = g.AddComponent<EnemyAnimationController>();
		g.AddComponent<Animation>();
		g.AddComponent<AudioSource>();
		// The body sphere is 0.8. The Head child below is 0.4 and tagged Head, so WeaponScript
		// sends HeadShot for it, and SendMessageUpwards also delivers that to this object's
		// scripts.
		Sphere(g, 0.8f);
		var look = g.AddComponent<LookTowards>();
		look.Target = level.player;
		look.RotationSpeed = 2;
		anim.before = "Intro";
		anim.idle = "Idle";
		anim.firing = "Firing";
		anim.dying = "Dying";
		anim.moveTo = "MoveTo";
		anim.moveBack = "MoveBack";
		var head = Obj("Head", g, "Head");
		head.transform.localPosition = new Vector3(0, 1.5f, 0);
		Sphere(head, 0.4f);
		RayPoint(g, new Vector3(0, 0.5f, 0), level);
		enemy.healthBarObj = Obj("HealthBar", g);
		enemy.healthBarObj.AddComponent<SpriteRenderer>().sprite = level.healthBars[10];
		enemy.healthBarTex = level.healthBars;
		enemy.damage = 50;
		enemy.bulletDamage = 10;
		enemy.fireSound = Clip("enemy_fire");
		enemy.BulletHitSound = Clip("bullet_hit");
		enemy.headShot = Clip("headshot");
		enemy.Muzzle = Obj("Muzzle", g, "Untagged", false);
		enemy.bullet = level.bullet;
		enemy.bloodSplash = level.blood;
		enemy.dieInTime = 1;
		enemy.progressBar = level.progress;
		enemy.progressAmount = 0.1f;
		return g;
	}

	static EnemyRaycaster RayPoint (GameObject owner, Vector3 at, Level level)
	{
		var ray = Obj("RayPoint", owner).AddComponent<EnemyRaycaster>();
		ray.transform.localPosition = at;
		ray.target = level.player;
		ray.Range = 60;
		// << binds tighter than |, so the mask is 256 + 1 = 257, selecting layer 0 and layer 8,
		// the player's.
		ray.layerMask = 1 << 8 | 1;
		return ray;
	}

	static void Tank (GameObject wave, Level level)
	{
		var g = Obj("Tank", wave, "Enemy");
		// The tank stands furthest out, at z 45, with a sphere of radius 2.
		g.transform.position = new Vector3(0, 0, 45);
		Sphere(g, 2);
		Sound(g, "tank_fire");
		var enemy = g.AddComponent<Enemy>();
		var tank = g.AddComponent<TankDestroyed>();
		tank.body_1 = Obj("body_1", g);
		tank.body_2 = Obj("body_2", g);
		// Both halves share one tank material; mat holds the burnt one.
		tank.body_1.AddComponent<Renderer>().material = tank.body_2.AddComponent<Renderer>().material = new Material { name = "tank" };
		tank.mat = new Material { name = "burnt" };
		Obj("Turret", g).AddComponent<LookTowards>().Target = level.player;
		// This ray point is set to always look towards its target, unlike the soldiers' ray
		// points.
		RayPoint(g, new Vector3(0, 1, 0), level).alwaysLookTowards = true;
		enemy.damage = 25;
		enemy.bulletDamage = 20;
		enemy.fireSound = Clip("tank_fire");
		enemy.Muzzle = Obj("Muzzle", g, "Untagged", false);
		enemy.bullet = level.bullet;
		enemy.tankExplsoion = Effect("TankExplosion");
		enemy.shootingRate = 6;
	}
}
