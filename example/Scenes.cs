/*
 * The layout of the five scenes, as the engine's scene files would load them: the objects, tags,
 * boxes, children, prefabs and the scripts' public fields. Art, sounds and materials are blank
 * placeholders with names.
 */
using UnityEngine;

/// <summary>
/// Each layout method only creates objects and sets fields. Engine.Load runs it while its building
/// flag holds back Awake, then wakes every object. So every field set here is in place before any
/// script's Awake, Start or Update runs.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Must run before Engine.Boot, which loads "loading" through this dictionary; a scene name
	/// with no entry makes the dictionary lookup in Engine.Load throw. A key registered twice keeps
	/// the last layout.
	/// </summary>
	public static void Register() {
		Engine.scenes["loading"] = Loading;
		Engine.scenes["mainMenu"] = MainMenu;
		Engine.scenes["credits"] = Credits;
		Engine.scenes["revMobScene"] = RevMob;
		Engine.scenes["game"] = Game;
	}

	/// <summary>
	/// The parent is set before localPosition, and the parent setter leaves the local position
	/// alone, so x, y, z are offsets from the parent. For example, rightCollisionPoint at 0.4 under
	/// the player at (0, 6, -0.2) lies at (0.4, 6, -0.2) in the world.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Depth scale stays 1. The trigger flag matters because Engine.Triggers only reports pairs in
	/// which at least one collider is a trigger; two solid boxes never send OnTriggerEnter or
	/// OnTriggerStay to each other.
	/// </summary>
	static GameObject Box(GameObject go, float width, float height, bool trigger = false) {
		go.transform.localScale = new Vector3(width, height, 1f);
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// Returns the same object so calls can be chained, as Button and the player's parts do.
	/// </summary>
	static GameObject Animated(GameObject go) {
		go.AddComponent<Animation>();
		return go;
	}

	/// <summary>
	/// Both the parent and the text object sit in the scene as usual; only the text is set here,
	/// and an empty string leaves the TextMesh blank.
	/// </summary>
	static TextMesh Text(string name, string text, float x, float y, float z, Transform parent = null) {
		TextMesh mesh = Make(name, x, y, z, parent).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	// a floating score text, cloned where points are won
	static TextMesh ScoreText(string text) {
		// The text is part of the name, so "+35" gives an object named "scoreText+35". As a prefab
		// it is not live: it gets no Start or Update and is not listed by show. Clones made by
		// Instantiate start with asset false, so only they take part.
		TextMesh mesh = Text("scoreText" + text, text, 0f, 0f, 0f);
		mesh.gameObject.AddComponent<scriptScoreTextEffect>();
		Engine.Prefab(mesh.gameObject);
		return mesh;
	}

	/// <summary>
	/// A 3 by 1 solid box with an Animation at depth 0 and no parent; the tag passed in is the only
	/// thing that differs between buttons.
	/// </summary>
	static GameObject Button(string name, string tag, float x, float y) {
		return Animated(Box(Make(name, x, y, 0f, null, tag), 3f, 1f));
	}

	/// <summary>
	/// The size 7 and tag MainCamera are the same for every scene. Callers place it at depth -10,
	/// in front of objects at depth 0.
	/// </summary>
	static Transform MainCamera(float x, float y, float z, Transform parent = null) {
		GameObject camera = Make("camera", x, y, z, parent, "MainCamera");
		camera.AddComponent<Camera>().orthographicSize = 7f;
		return camera.transform;
	}

	/// <summary>
	/// The same ParticleEmitter is both added to the snow object and handed to scriptSnowFall, so
	/// the script drives the emitter on its own object.
	/// </summary>
	static void Snow() {
		GameObject snow = Make("snow", 0f, 6f, 0f);
		snow.AddComponent<scriptSnowFall>().emitter1 = snow.AddComponent<ParticleEmitter>();
	}

	/// <summary>
	/// Each shadow sits 0.05 right, 0.05 lower and 0.1 deeper than its text: (0.05, -5.05, 0.1)
	/// against (0, -5, 0). Both start empty.
	/// </summary>
	static void Loading() {
		MainCamera(0f, 0f, -10f);
		Make("GPGManager", 0f, 0f, 0f).AddComponent<GPGManager>();
		TextMesh shadow = Text("loadingShadow", "", 0.05f, -5.05f, 0.1f);
		TextMesh text = Text("loading", "", 0f, -5f, 0f);
		scriptLoadingScreen loading = text.gameObject.AddComponent<scriptLoadingScreen>();
		loading.teksti = text;
		loading.tekstiShadow = shadow;
		GameObject music = Make("music", 0f, 0f, 0f);
		music.AddComponent<AudioSource>().clip = new AudioClip("music");
		music.AddComponent<scriptBackgroundMusic>();
	}

	/// <summary>
	/// The buttons below play are stacked 1.5 apart, at y 1, -0.5, -2 and -3.5. rateButton takes
	/// the GameObject itself, while the other buttons hand on their transforms.
	/// </summary>
	static void MainMenu() {
		MainCamera(0f, 0f, -10f);
		scriptMainMenu menu = Make("mainMenu", 0f, 0f, 0f).AddComponent<scriptMainMenu>();
		menu.market = "google";
		menu.clickSound = new AudioClip("click");
		menu.playButton = Button("play", "Play", 0f, 1f).transform;
		menu.creditsButton = Button("credits", "Finish", 0f, -0.5f).transform;
		menu.rateButton = Button("rate", "rate", 0f, -2f);
		menu.googleplayservicesLink = Button("googlePlayServices", "googlePlayServices", 0f, -3.5f).transform;
		GameObject moreFun = Button("moreFun", "moreFun", 0f, 0f);
		moreFun.AddComponent<scriptMoreFunAndPauseButton>();
		menu.moreFunButton = moreFun.transform;
		menu.pelinNimi = Text("pelinNimi", "title", 0f, 4f, 0f).gameObject;
		// The score board's texts are its children, so their offsets are from (0, 4, 0); the score
		// text ends up at (-1, 5, 0).
		GameObject board = Make("pisteet", 0f, 4f, 0f);
		scriptGameOver gameOver = board.AddComponent<scriptGameOver>();
		gameOver.scoreTextShadow = Text("scoreShadow", "", -0.95f, 0.95f, 0.1f, board.transform);
		gameOver.scoreText = Text("score", "", -1f, 1f, 0f, board.transform);
		gameOver.timeRecordTextShadow = Text("recordShadow", "", -0.95f, -0.05f, 0.1f, board.transform);
		gameOver.timeRecordText = Text("record", "", -1f, 0f, 0f, board.transform);
		gameOver.newRecord = Text("newRecord", "NEW RECORD", 1.5f, 0f, 0f, board.transform).gameObject;
		gameOver.highScoreSound = new AudioClip("highScore");
		menu.pisteet = board;
		Make("adBuddiz", 0f, 0f, 0f).AddComponent<adBuddizShowScript>();
		Snow();
	}

	/// <summary>
	/// Facebook and back are both made at the origin; nothing here moves the back button.
	/// </summary>
	static void Credits() {
		MainCamera(0f, 0f, -10f);
		scriptCreditsScreen credits = Make("credits", 0f, 0f, 0f).AddComponent<scriptCreditsScreen>();
		credits.clickSound = new AudioClip("click");
		credits.facebookButton = Button("facebook", "facebook", 0f, 0f).transform;
		GameObject back = Button("back", "Quit", 0f, 0f);
		back.AddComponent<scriptBackButtonPosition>();
		credits.backButton = back.transform;
	}

	/// <summary>
	/// The only object in this scene, with no camera.
	/// </summary>
	static void RevMob() {
		Make("revMob", 0f, 0f, 0f).AddComponent<revMobScene>();
	}

	/// <summary>
	/// Clips that several scripts share are made once here and handed to each script. The rig,
	/// tagged "camera", carries the main camera 5 up and 10 back, plus every HUD object parented to
	/// it, so they all follow the rig's position.
	/// </summary>
	static void Game() {
		AudioClip click = new AudioClip("click");
		AudioClip collision = new AudioClip("collision");
		AudioClip snowBallHit = new AudioClip("snowBallHit");
		Transform rig = Make("cameraRig", 0f, 0f, 0f, null, "camera").transform;
		MainCamera(0f, 5f, -10f, rig);
		// Plain markers at x -4 and 4 with no collider; scripts only read their transforms.
		Transform wallLeft = Make("wallLeft", -4f, 0f, 0f).transform;
		Transform wallRight = Make("wallRight", 4f, 0f, 0f).transform;

		// the scene manager, its HUD and the pause menu prefab
		scriptSceneManager manager = Make("sceneManager", 0f, 0f, 0f).AddComponent<scriptSceneManager>();
		manager.clickSound = click;
		manager.textObject = Text("score", "", 0f, 0f, -1f);
		ScreenPlacement scorePlace = manager.textObject.gameObject.AddComponent<ScreenPlacement>();
		scorePlace.position = ScreenPosition.UpperMiddle;
		scorePlace.pixelOffset = new Vector2(0f, 57f);
		// As a child of the score text, the shadow keeps its 0.05 offset wherever ScreenPlacement
		// puts the score.
		manager.textObjectShadow = Text("scoreShadow", "", 0.05f, -0.05f, 0.1f, manager.textObject.transform);
		TextMesh ammoText = Text("ammoAmount", "", 0f, 0f, -1f, rig);
		ammoText.gameObject.AddComponent<scriptAmmoAmountPosition>();
		Animated(ammoText.gameObject);
		manager.ammoText = ammoText;
		manager.ammoTextShadow = Text("ammoAmountShadow", "", 0.05f, -0.05f, 0.1f, ammoText.transform);
		Box(Make("pauseButton", 0f, 0f, -6f, rig, "pauseButton"), 1f, 1f).AddComponent<scriptPauseButtonPlace>();
		manager.pauseMenuSpot = Make("pauseMenuSpot", 0f, 5f, -7f, rig).transform;
		// Only the pause menu root is marked as a prefab. Resume and quit are not live either,
		// because an object is live only when its parent is. Cloning copies all three.
		GameObject pauseMenu = Engine.Prefab(Make("pauseMenu", 0f, 0f, 0f));
		scriptPauseMenu pause = pauseMenu.AddComponent<scriptPauseMenu>();
		pause.scriptSceneManager = manager;
		pause.clickSound = click;
		Box(Make("resume", 0f, 1f, 0f, pauseMenu.transform, "Play"), 3f, 1f);
		Box(Make("quit", 0f, -1f, 0f, pauseMenu.transform, "Quit"), 3f, 1f);
		manager.pauseMenu = pauseMenu.transform;
		// A 8.4 by 10 solid box at (0, 3, -5) from the rig.
		Box(Make("shootArea", 0f, 3f, -5f, rig, "shoot"), 8.4f, 10f);
		GameObject shootHelp = Text("shootHelp", "TAP AND HOLD TO THROW", 0f, 2f, -1f, rig).gameObject;

		// the snowball pool and the platforms with their treats
		scriptAmmoManager ammoManager = Make("ammoManager", 0f, 0f, 0f).AddComponent<scriptAmmoManager>();
		// A small trigger with a Rigidbody. Engine.Step applies gravity only to live bodies, so
		// this prefab stays still while each clone falls. It is also stored in Resources.assets
		// under "Prefabs/prefabAmmo".
		GameObject ball = Engine.Prefab(Box(Make("prefabAmmo", 0f, 0f, 0f, null, "ammo"), 0.45f, 0.45f, true));
		ball.AddComponent<Rigidbody>();
		scriptAmmo ammo = ball.AddComponent<scriptAmmo>();
		Resources.assets["Prefabs/prefabAmmo"] = ball;
		// The platform is solid, while the ice cream is a trigger, so touching a treat reports
		// trigger messages and touching a platform does not.
		GameObject platform = Engine.Prefab(Box(Make("platform", 0f, 0f, 0f, null, "platform"), 2f, 0.5f));
		manager.scriptPlatform = platform.AddComponent<scriptPlatform>();
		GameObject treat = Engine.Prefab(Box(Make("iceCream", 0f, 0f, 0f, null, "iceCream"), 0.6f, 0.6f, true));
		treat.AddComponent<scriptIceCream>();
		// The manager is given 6 platforms starting at (0, 3, 0) with a spacing of 2.5, and 6 ice
		// creams starting at (2, 1, 0) with a spacing of 2.4.
		scriptPlatformIceCreamManager platforms = Make("platformManager", 0f, 0f, 0f).AddComponent<scriptPlatformIceCreamManager>();
		platforms.prefabPlatform = platform.transform;
		platforms.numberOfPlatforms = 6;
		platforms.startPositionPlatform = new Vector3(0f, 3f, 0f);
		platforms.spaceAmountPlatform = 2.5f;
		platforms.prefabIceCream = treat.transform;
		platforms.numberOfIceCreams = 6;
		platforms.startPositionIceCream = new Vector3(2f, 1f, 0f);
		platforms.spaceAmountIceCream = 2.4f;

		// the player
		GameObject player = Make("player", 0f, 6f, -0.2f, null, "Player");
		player.AddComponent<AudioSource>();
		scriptPlayer playerScript = player.AddComponent<scriptPlayer>();
		playerScript.leftCollisionPoint = Make("leftCollisionPoint", -0.4f, 0f, 0f, player.transform).transform;
		playerScript.rightCollisionPoint = Make("rightCollisionPoint", 0.4f, 0f, 0f, player.transform).transform;
		playerScript.rayBottom = Make("rayBottom", 0f, -0.5f, 0f, player.transform).transform;
		playerScript.playerPicture = Animated(Make("picture", 0f, 0f, 0f, player.transform)).transform;
		GameObject eyes = Animated(Make("eyes", 0f, 0.2f, -0.1f, player.transform));
		playerScript.playerNormal = new Material("playerNormal");
		playerScript.playerPoisoned = new Material("playerPoisoned");
		eyes.AddComponent<Renderer>().material = playerScript.playerNormal;
		playerScript.playerEyes = eyes.transform;
		playerScript.playerFoot = Animated(Make("foot", 0f, -0.4f, 0f, player.transform)).transform;
		GameObject shield = Animated(Box(Make("shield", 0f, 0f, 0f, player.transform, "shield"), 2f, 2f, true));
		// An inactive object is not live, so Engine.Load's wake-up skips it. Its scripts get Awake
		// only when it is set active again.
		shield.active = false;
		playerScript.shield = shield.transform;
		playerScript.wallLeft = wallLeft;
		playerScript.wallRight = wallRight;
		playerScript.cameraObject = rig;
		playerScript.scriptSceneManager = manager;
		playerScript.scriptAmmoManager = ammoManager;
		playerScript.scriptAmmo = ammo;
		playerScript.ammo = ball.transform;
		// A prefab of its own, separate from the "+50" and "+15" texts below.
		playerScript.iceCreamScoreText = ScoreText("+35").transform;
		playerScript.ammoAmountText = ammoText.transform;
		playerScript.shootHelp = shootHelp;
		playerScript.getShield = new AudioClip("getShield");
		playerScript.hitEnemyDie = new AudioClip("hitEnemyDie");
		playerScript.poisoned = new AudioClip("poisoned");
		playerScript.collisionSound = collision;
		playerScript.getIceCream = new AudioClip("getIceCream");
		playerScript.getAmmo = new AudioClip("getAmmo");
		playerScript.noBalls = new AudioClip("noBalls");

		// the moving platform with its snowman
		GameObject moving = Box(Make("movingPlatform", 0f, -13f, 0f, null, "platform"), 2f, 0.5f);
		scriptPlatformMoving movingScript = moving.AddComponent<scriptPlatformMoving>();
		movingScript.wallLeft = wallLeft;
		movingScript.wallRight = wallRight;
		Box(Make("snowMan", 0.5f, 0.75f, 0f, moving.transform, "snowMan"), 0.6f, 1f);
		Box(Make("movingPlatformArea", 0f, 0f, 0f, moving.transform, "noObjectsAreaMovingPlat"), 4f, 4f, true);

		// an enemy
		GameObject warn = Make("enemyWarn", 0f, -1.5f, -1f, rig);
		warn.active = false;
		GameObject enemy = Box(Make("enemy", 0f, -20f, -0.15f, null, "enemy"), 1f, 1f, true);
		scriptEnemy enemyScript = enemy.AddComponent<scriptEnemy>();
		enemyScript.enemyWarn = warn;
		enemyScript.eyeObject = Animated(Make("enemyEyes", 0f, 0.2f, -0.1f, enemy.transform)).transform;
		enemyScript.scoreText = ScoreText("+50");
		enemyScript.wallLeft = wallLeft;
		enemyScript.wallRight = wallRight;
		enemyScript.cameraObject = rig;
		enemyScript.scriptSceneManager = manager;
		enemyScript.collisionSound = collision;
		enemyScript.snowBallHit = snowBallHit;
		enemyScript.smoke = Engine.Prefab(Make("smoke", 0f, 0f, 0f)).transform;

		// a block, an ammo box and a shield, each with the area it keeps free
		GameObject block = Box(Make("block", -2f, -10f, -0.1f), 1f, 1f);
		scriptBlock blockScript = block.AddComponent<scriptBlock>();
		blockScript.scoreText = ScoreText("+15");
		blockScript.scriptSceneManager = manager;
		blockScript.cameraObject = rig;
		blockScript.collisionSound = collision;
		blockScript.snowBallHit = snowBallHit;
		Box(Make("blockSafeArea", 0f, 0f, 0f, block.transform, "blockSafeArea"), 3f, 3f, true);
		GameObject ammoBox = Box(Make("ammoBox", 2f, -6f, -0.1f, null, "ammoBox10"), 0.8f, 0.8f, true);
		ammoBox.AddComponent<scriptAmmoBox>().cameraObject = rig;
		Box(Make("ammoBoxSafeArea", 0f, 0f, 0f, ammoBox.transform, "ammoBox10SafeArea"), 3f, 3f, true);
		GameObject getShield = Box(Make("getShield", -2f, -16f, 0f, null, "getShield"), 0.8f, 0.8f, true);
		getShield.AddComponent<scriptGetShieldObject>().cameraObject = rig;
		Box(Make("getShieldSafe", 0f, 0f, 0f, getShield.transform, "getShieldSafe"), 3f, 3f, true);

		// two poison bottles, the second one off until the first brings it
		GameObject poison = Box(Make("poison", 1.5f, -25f, -0.1f, null, "poison"), 0.6f, 0.8f, true);
		GameObject otherPoison = Box(Make("poison2", 1.5f, -94f, -0.1f, null, "poison"), 0.6f, 0.8f, true);
		otherPoison.active = false;
		scriptPoisonBottle bottle = poison.AddComponent<scriptPoisonBottle>();
		bottle.cameraObject = rig;
		bottle.otherBottle = otherPoison.transform;
		scriptPoisonBottle otherBottle = otherPoison.AddComponent<scriptPoisonBottle>();
		otherBottle.cameraObject = rig;
		otherBottle.otherBottle = poison.transform;

		// A solid 1 by 2 box with no script.
		Box(Make("tree", 3.2f, 6f, 0f, null, "tree"), 1f, 2f);
		Snow();
	}
}
