// The example's scenes: what the engine's scene files would hold, built in code for the engine
// stand-in's host. Art is missing: textures and sounds are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the example's scenes in code. Register gives the host one builder for each level name,
/// and the host runs that builder when Application.LoadLevel switches to that level. BuildMenu
/// makes the menu's named pages, whose names MenuCs.ShowPage matches, plus the menu's
/// single-instance scripts. BuildLevel1 wires up the game manager, HUD, guns, bullet prefab,
/// camera, sound, popups and targets placed on a circle 10 units around the origin. Center and Drag
/// turn the built GUITextures and a fixed start point into host touches, so the example can tap and
/// aim as a finger would. Builders only make objects: the scripts' Awake and Start run in the
/// host's next frame.
/// </summary>
public static class Scenes
{
	/// <summary>Where a drag to aim starts: clear of every button.</summary>
	public static readonly Vector2 DragStart = new Vector2(640, 300);

	public static void Register()
	{
		Host.RegisterLevel("Menu", BuildMenu);
		Host.RegisterLevel("LoadingScene", () => Make("Loading").AddComponent<Loading>());
		Host.RegisterLevel("Level1", BuildLevel1);
	}

	static void BuildMenu()
	{
		MenuCs menu = Make("MenuCs").AddComponent<MenuCs>();
		menu.pages = new[] { Make("menu"), Make("gunselection"), Make("levelselection"), Make("store"), Make("settings") };

		LevelSelection levels = menu.pages[2].AddComponent<LevelSelection>();
		levels.ScreenWidth = 1280;
		levels.ScreenHeight = 720;
		levels.leveltex = new GUITexture[20];
		for (int i = 0; i < 20; i++)
			levels.leveltex[i] = Tex("LevelButton" + (i + 1), menu.pages[2], new Vector3(), new Rect(90 + i % 5 * 230, 540 - i / 5 * 130, 180, 100));

		menu.pages[3].AddComponent<JStore>();

		SettingsNew settings = menu.pages[4].AddComponent<SettingsNew>();
		settings.ScreenWidth = 1280;
		settings.ScreenHeight = 720;
		settings.bg = Tex("SettingsBackground", menu.pages[4], new Vector3(), new Rect(0, 0, 1280, 720));
		settings.popbg = Make("SettingsPopup", menu.pages[4]);
		settings.close = Tex("SettingsClose", menu.pages[4], new Vector3(), new Rect(1100, 600, 80, 80));

		Make("NavigationBack").AddComponent<NavigationBack>();
		GameObject quitPage = Make("QuitPage");
		quitPage.SetActive(false);
		Make("QuitPageCs").AddComponent<QuitPageCs>().quitPage = quitPage;
		Make("InAppPurchaseManager").AddComponent<InAppPurchaseManager>();
		Make("GSConfig").AddComponent<GSConfig>();
		Make("GameConfigs2015").AddComponent<GameConfigs2015>();
		Make("PushNotificator").AddComponent<PushNotificator>();
		Make("gameConfigs").AddComponent<gameConfigs>();
	}

	public static void BuildLevel1()
	{
		GameManager gm = Make("GameManager").AddComponent<GameManager>();
		gm.levelno = 1;
		gm.Tgcount = 5;
		gm.btscount = 10;
		gm.time = 60 * 60;
		gm.bullets = new int[20];
		// Each of the 20 slots starts with 10 bullets.
		for (int i = 0; i < 20; i++) gm.bullets[i] = 10;
		gm.shootDown = new Texture2D();
		gm.shootUp = new Texture2D();

		GameObject hud = Make("HUD");
		foreach (string board in new[] { "score-board", "bullet-board", "bottle-board", "time-board", "TopImage", "touchpad", "dummy" })
			Tex(board, hud, new Vector3(0.5f, 0.5f, 0), new Rect());
		// With an empty inset, Center gives the screen point of the position itself: (0.8 × 1280,
		// 0.1 × 720) = (1024, 72).
		Tex("shoot-button", hud, new Vector3(0.8f, 0.1f, 0), new Rect());
		Tex("Pausebutton", hud, new Vector3(0.02f, 0.88f, 0), new Rect());
		foreach (string text in new[] { "ScoreText", "TotalScoreText", "TargetText", "TimeText", "BulletText" })
			Make(text, hud).AddComponent<GUIText>();
		// Made without a parent, so it is not part of the HUD's hierarchy.
		Tex("transp", null, new Vector3(), new Rect());

		GameObject[] guns = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			guns[i] = Make("Gun" + (i + 1));
			guns[i].AddComponent<Animation>();
		}
		// Parenting does not move it: Transform positions are world positions, so BarrelEnd stays
		// at the origin.
		Transform barrelEnd = Make("BarrelEnd", guns[0]).transform;

		// Prefabs stay inactive, so the host never wakes or updates their components, and Find,
		// FindObjectOfType and Raycast skip them. Copies made by Instantiate are active.
		GameObject particles = Prefab("Particles");
		particles.AddComponent<destroy>();
		GameObject bullet = Prefab("Bullet");
		bullet.AddComponent<Rigidbody>();
		Bullet bulletScript = bullet.AddComponent<Bullet>();
		// Every particle field shares the one inactive particles prefab.
		bulletScript.particalsBlue = bulletScript.particalsGreen = bulletScript.whiteBlood = bulletScript.particalsRed = particles;
		bulletScript.particalsYellow = bulletScript.particalsPink = bulletScript.particalsSpcl = particles;

		GameObject cam = Make("Main Camera");
		// The MainCamera tag, together with the enabled Camera, is what makes Camera.main return
		// this camera.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		SmoothMouseLook look = cam.AddComponent<SmoothMouseLook>();
		look.TotalGuns = new GameObject[10];
		look.barrelEnd = barrelEnd;
		look.bulletNew = bullet;
		look.particalsBlue = look.particalsGreen = look.particalsRed = look.particalsYellow = particles;
		look.particalsPink = look.particalsSpcl = look.whiteBlood = particles;
		// Disabled, so the host does not run SlowMotion's Start, which sets Time.timeScale, until
		// something enables it.
		cam.AddComponent<SlowMotion>().enabled = false;
		cam.AddComponent<VortexEffect>();

		Shooting shooting = Make("Shooting").AddComponent<Shooting>();
		// Screen rect (0.05 × 1280, 0.1 × 720, 150, 150) = (64, 72, 150, 150), so Center gives
		// (139, 147).
		shooting.button = Tex("fire-button", hud, new Vector3(0.05f, 0.1f, 0), new Rect(0, 0, 150, 150));
		shooting.gun = guns[0];
		shooting.barrelEnd = barrelEnd;
		shooting.rocketPrefab = bullet;

		GameObject sound = Make("SoundController");
		sound.AddComponent<AudioSource>();
		SoundController soundController = sound.AddComponent<SoundController>();
		soundController.clickSound = new AudioClip { name = "click" };
		soundController.BottleShoot = new AudioClip { name = "bottle" };
		soundController.SpclBottleShoot = new AudioClip { name = "special bottle" };
		soundController.GunShoot = new AudioClip { name = "gunshot" };
		// Two extra sources as children of the SoundController object, apart from its own
		// AudioSource.
		soundController.audioSources = new[] { Make("BottleSource1", sound).AddComponent<AudioSource>(), Make("BottleSource2", sound).AddComponent<AudioSource>() };

		ContinueGame continueGame = Make("ContinueGame").AddComponent<ContinueGame>();
		continueGame.popUp = Make("ContinuePopUp");
		continueGame.resonText = Make("ReasonText", continueGame.popUp).AddComponent<Text>();

		TargetPopUp targetPopUp = Make("TargetPopUp").AddComponent<TargetPopUp>();
		targetPopUp.HUD = hud;
		targetPopUp.targetTxt = Make("ObjectiveTargets", targetPopUp.gameObject).AddComponent<Text>();
		targetPopUp.bulletTxt = Make("ObjectiveBullets", targetPopUp.gameObject).AddComponent<Text>();
		targetPopUp.timeTxt = Make("ObjectiveTime", targetPopUp.gameObject).AddComponent<Text>();

		gm.pausePageCanvas = Make("PausePage");
		gm.pausePageCanvas.AddComponent<PauseGame>();
		Make("gameConfigs").AddComponent<gameConfigs>();
		Make("CBMessages").AddComponent<CBMessages>();

		// In view, 10 units away, each at its own yaw (degrees).
		Target("Box", "Box", 0);
		Target("Ghost", "Ghost", 10).AddComponent<GhostAnimation>();
		Target("BlueBottle", "bottleblue", 20);
		Target("YellowBottle", "bottleYellow", 30);
		Target("PinkBottle", "bottlePink", 40);
		// Rotation speed of 90 for the special bottle.
		Target("SpecialBottle", "Spclbottle", 50).AddComponent<ObjectRotateTo>().ySpeed = 90;
		// The parent only affects lookups and active state; the bottle keeps its yaw-60 position.
		Target("GreenBottle", "bottleGreen", 60).transform.parent = Make("GreenBottleStand").transform;
		// At yaw -40 the hostage stands at (sin(-40°) × 10, 0, cos(-40°) × 10), about (-6.43, 0,
		// 7.66).
		GameObject hostage = Target("Hostage", "HalloweenChar", -40);
		// The hostage's own sphere is switched off, so rays can hit only its four parts.
		hostage.GetComponent<SphereCollider>().enabled = false;
		hostage.AddComponent<TargetCharacter>();
		string[] parts = { "Head", "Body", "LeftHand", "RightHand" };
		for (int i = 0; i < parts.Length; i++)
		{
			GameObject part = Make(parts[i], hostage);
			part.tag = parts[i];
			// Head at +0.8 up, Body at the centre, LeftHand 0.6 to the left and RightHand 0.6 to
			// the right of the hostage.
			part.transform.position = hostage.transform.position + new Vector3(i < 2 ? 0 : i == 2 ? -0.6f : 0.6f, i == 0 ? 0.8f : 0, 0);
			// Smaller than the default radius of 0.5, so the parts can be hit one at a time.
			part.AddComponent<SphereCollider>().radius = 0.3f;
		}
	}

	/// <summary>The centre of a GUITexture on screen, where a finger taps it.</summary>
	public static Vector2 Center(string name)
	{
		Rect r = GameObject.Find(name).GetComponent<GUITexture>().GetScreenRect();
		// For LevelButton1, the rect (90, 540, 180, 100) gives the centre (180, 590).
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>A finger drag of dx, dy pixels outside the shoot button: down, moved, lifted.</summary>
	public static void Drag(float dx, float dy)
	{
		// Three frames: began, moved with its delta, then ended at the moved point.
		Host.Touch(DragStart, TouchPhase.Began);
		Host.Frame();
		// Drag(50, 0) moves from (640, 300) to (690, 300) with deltaPosition (50, 0).
		Host.Touch(new Vector2(DragStart.x + dx, DragStart.y + dy), TouchPhase.Moved, new Vector2(dx, dy));
		Host.Frame();
		Host.Touch(new Vector2(DragStart.x + dx, DragStart.y + dy), TouchPhase.Ended);
		Host.Frame();
	}

	static GameObject Make(string name, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Prefab(string name)
	{
		GameObject g = Make(name);
		// Inactive, so Host.Active() leaves it out of every frame and every lookup.
		g.SetActive(false);
		return g;
	}

	static GUITexture Tex(string name, GameObject parent, Vector3 position, Rect inset)
	{
		GUITexture t = Make(name, parent).AddComponent<GUITexture>();
		// The position is in screen fractions: GetScreenRect multiplies x and y by the screen
		// width and height, then adds the inset.
		t.transform.position = position;
		t.pixelInset = inset;
		t.texture = new Texture2D();
		return t;
	}

	static GameObject Target(string name, string tag, float yaw)
	{
		GameObject g = Make(name);
		g.tag = tag;
		// The yaw turns about the vertical axis on a circle of radius 10. Yaw 0 gives (0, 0, 10)
		// and yaw 30 gives (5, 0, 8.66).
		g.transform.position = new Vector3((float)Math.Sin(yaw * Math.PI / 180) * 10, 0, (float)Math.Cos(yaw * Math.PI / 180) * 10);
		g.AddComponent<SphereCollider>();
		// The Animator records the Death trigger that GhostAnimation and TargetCharacter set.
		g.AddComponent<Animator>();
		return g;
	}
}
