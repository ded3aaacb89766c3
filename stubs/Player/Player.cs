// Stand-in for the Unity player: builds the game's scenes, with placeholder clips and no art, and runs the
// engine stand-in's frames from commands typed one a line. All the game's logic is src/'s.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Player
{
	public static void Main (string[] args)
	{
		Boot (args.Contains ("WindowsPlayer") ? RuntimePlatform.WindowsPlayer : RuntimePlatform.Android);
		string line;
		// Frames run only while a command runs, not between commands as in a running Unity player,
		// so the game stands still while it waits for a line, and the first frame after a wait of
		// a third of a second or more gets the capped deltaTime.
		while (!Application.quit && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Boot (RuntimePlatform platform)
	{
		Application.platform = platform;
		Application.quit = false;
		Engine.scenes["MainMenu"] = MainMenuScene;
		Engine.scenes["Options"] = OptionsScene;
		Engine.scenes["Loading"] = () => new GameObject ("Loading").AddComponent<Loading> ();
		Engine.scenes["GameOver"] = () => Button ("GameOver", 0.5f, 0.5f).AddComponent<GameOver> ();
		Engine.scenes["GameScene"] = GameScene;
		Engine.Load ("MainMenu");
		Step ();
	}

	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.FirstOrDefault ()) {
			case null:
				break;
			case "tap":
			case "hold":
				if (Centre (w[1]) is Vector2 p)
					Gesture (p, Vector2.zero, w[0] == "hold" ? F (w[2]) : 0, TouchPhase.Stationary);
				break;
			case "click":
				if (Centre (w[1]) is Vector2 c) {
					Input.clicks.Add (c);
					Step ();
				}
				break;
			case "rightclick":
				Input.buttonsUp.Add (1);
				Step ();
				break;
			case "key":
				if (Enum.TryParse (w[1], out KeyCode k)) {
					Input.keysDown.Add (k);
					Step ();
				} else
					Engine.Print ("unknown key: " + w[1]);
				break;
			case "drag":
				Gesture (new Vector2 (Screen.width * 5 / 6f, Screen.height / 2f), new Vector2 (F (w[1]), F (w[2])), 0.5f, TouchPhase.Moved);
				break;
			case "move":
				GameObject player = GameObject.Find ("Player");
				if (player == null)
					Engine.Print ("no Player in this scene");
				else {
					player.GetComponent<CharacterController> ().Move (new Vector3 (F (w[1]), F (w[2]), F (w[3])));
					Step ();
				}
				break;
			case "wait":
				for (DateTime end = DateTime.Now.AddSeconds (F (w[1])); DateTime.Now < end;)
					Step ();
				break;
			case "show":
				Show ();
				break;
			default:
				Engine.Print ("unknown command: " + line);
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException) {
			Engine.Print ("incomplete command: " + line);
		}
	}

	static float F (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static string N (float f) => f.ToString ("0.#", CultureInfo.InvariantCulture);

	static Vector2? Centre (string name)
	{
		GUITexture t = GameObject.Find (name)?.GetComponent<GUITexture> ();
		if (t == null) {
			Engine.Print ("no " + name + " on the screen");
			return null;
		}
		Rect r = t.GetScreenRect ();
		return new Vector2 (r.x + r.width / 2, r.y + r.height / 2);
	}

	// A finger that begins at p, moves by delta each frame for that long, then ends.
	public static void Gesture (Vector2 p, Vector2 delta, float seconds, TouchPhase phase)
	{
		Step (new Touch { position = p, phase = TouchPhase.Began });
		for (DateTime end = DateTime.Now.AddSeconds (seconds); DateTime.Now < end;) {
			p += delta;
			Step (new Touch { position = p, deltaPosition = delta, phase = phase });
		}
		Step (new Touch { position = p, phase = TouchPhase.Ended });
	}

	// One frame, about a sixtieth of a second.
	static void Step (params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame ();
		Input.touches = new Touch[0];
		Input.clicks.Clear ();
		Input.buttonsUp.Clear ();
		Input.keysDown.Clear ();
		Thread.Sleep (16);
	}

	static void Show ()
	{
		Engine.Print ("scene: " + Engine.scene);
		if (GUILayout.labels.Count > 0)
			Engine.Print ("hud: " + string.Join (" | ", GUILayout.labels));
		Engine.Print ("gui: " + string.Join (" ", Engine.objects.Where (g => g.activeInHierarchy && g.GetComponent<GUITexture> () is GUITexture t && t.enabled).Select (g => g.name)));
		GUIText message = GameObject.Find ("Message")?.GetComponent<GUIText> ();
		if (message != null && message.enabled)
			Engine.Print ("message: " + message.text);
		Camera camera = Camera.main;
		if (camera == null)
			return;
		Engine.Print ("camera: fov " + N (camera.fieldOfView) + " far " + N (camera.farClipPlane) + " fog " + N (RenderSettings.fogEndDistance) + " tilt " + N (camera.transform.localEulerAngles.x));
		Transform p = GameObject.Find ("Player").transform;
		Engine.Print ("player: " + p.position + " facing " + N (p.rotation.eulerAngles.y));
		foreach (GameObject g in Engine.objects.Where (g => g.activeInHierarchy && (g.GetComponent<Renderer> () || g.GetComponent<Collider> ()) && Vector3.Distance (g.transform.position, p.position) < 250))
			Engine.Print ("  " + g.name + " " + g.transform.position + (g.GetComponent<Renderer> () is Renderer r && !r.enabled ? " hidden" : ""));
	}

	static GameObject Obj (string name, float x, float y, float z, Transform parent = null)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3 (x, y, z);
		g.transform.localRotation = Quaternion.identity;
		return g;
	}

	// A GUI element at x, y of the screen (0 to 1), w by h pixels.
	static GameObject Button (string name, float x, float y, Transform parent = null, float w = 80, float h = 50)
	{
		GameObject g = Obj (name, x, y, 0, parent);
		g.AddComponent<GUITexture> ().pixelInset = new Rect (-w / 2, -h / 2, w, h);
		return g;
	}

	static AudioClip Clip (string name) => new AudioClip { name = name };

	static GameObject Prefab (GameObject g)
	{
		Engine.Prefab (g);
		return g;
	}

	static GameObject Shown (string name)
	{
		GameObject g = new GameObject (name);
		g.AddComponent<MeshRenderer> ();
		return g;
	}

	static GameObject Item<T> (string name) where T : Component, new ()
	{
		GameObject g = Shown (name);
		g.AddComponent<SphereCollider> ().isTrigger = true;
		g.AddComponent<T> ();
		return Prefab (g);
	}

	static void MainMenuScene ()
	{
		Button ("NewGame", 0.5f, 0.7f).AddComponent<NewGame> ();
		Button ("Continue", 0.5f, 0.5f).AddComponent<Continue> ();
		Button ("Options", 0.5f, 0.3f).AddComponent<Options> ();
	}

	static void OptionsScene ()
	{
		string[] levels = { "Low", "Medium", "High" };
		for (int i = 0; i < 3; i++) {
			Button ("Graphics" + levels[i], 0.25f + i * 0.25f, 0.7f).AddComponent<SetGraphics> ().Quality = (GraphicsQuality)i;
			Button ("Sensitivity" + levels[i], 0.25f + i * 0.25f, 0.3f).AddComponent<Setsensitivity> ().Quality = (GraphicsQuality)i;
		}
	}

	// The player faces a wall, with the zombies' spawner behind, the items beside and the billboard far
	// off beyond the wall.
	static void GameScene ()
	{
		// The pause menu comes before its button, so that Resume finds it while it is shown.
		GameObject menu = new GameObject ("PauseMenu");
		Button ("Resume", 0.5f, 0.6f, menu.transform).AddComponent<Resume> ();
		Button ("Quit", 0.5f, 0.4f, menu.transform).AddComponent<Quit> ();

		GameObject player = Obj ("Player", 0, 0, 0);
		player.AddComponent<CharacterController> ().radius = 1;
		player.AddComponent<AudioSource> ();
		PlayerManager pm = player.AddComponent<PlayerManager> ();
		pm.Sound_PickupAmmo = Clip ("pickup_ammo");
		pm.Sound_PickupBandage = Clip ("pickup_bandage");
		pm.SpawnLocs = new [] { Obj ("SpawnPoint", -2, 0, 0), Obj ("SpawnPoint", 2, 0, 0) };
		player.AddComponent<TouchLook> ().axes = TouchLook.RotationAxes.MouseX;
		Obj ("Feet", 0, 0, 0, player.transform);
		GameObject camera = Obj ("Main Camera", 0, 0.6f, 0, player.transform);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<TouchLook> ().axes = TouchLook.RotationAxes.MouseY;
		GameObject weapons = Obj ("Weapons", 0, 0, 0, camera.transform);
		WeaponManager wm = weapons.AddComponent<WeaponManager> ();
		wm.NoAmmo = Clip ("no_ammo");
		wm.BulletHitEffect = Prefab (Shown ("BulletHit")).transform;
		weapons.AddComponent<AudioSource> ();
		foreach (string name in new [] { "Handgun", "AK47", "Revolver" }) {
			GameObject gun = Obj (name, 0.3f, -0.3f, 0.5f, weapons.transform);
			gun.AddComponent<Gun> ();
			gun.AddComponent<AudioSource> ().clip = Clip ("shot_" + name);
			gun.AddComponent<Animation> ().clip = new AnimationClip { name = "recoil_" + name };
			IronSights sights = gun.AddComponent<IronSights> ();
			sights.HipPosition = gun.transform.localPosition;
			sights.AimPosition = new Vector3 (0, -0.2f, 0.4f);
		}

		GameObject message = Obj ("Message", 0.5f, 0.8f, 0);
		message.AddComponent<GUIText> ();
		message.AddComponent<Message> ();
		Button ("Blood", 0, 0, null, 0, 0).AddComponent<Blood> ();
		Button ("Crosshair", 0.5f, 0.5f, null, 32, 32);
		GameObject hud = new GameObject ("HUD");
		hud.AddComponent<HUD> ();
		hud.AddComponent<GameTimer> ();
		hud.AddComponent<GraphicsQualityManager> ();
		AudioSource ambience = new GameObject ("Ambience").AddComponent<AudioSource> ();
		ambience.clip = Clip ("ambience");
		ambience.enabled = false;
		Button ("Shoot", 0.9f, 0.12f).AddComponent<ShootButton> ();
		Button ("Aim", 0.9f, 0.3f).AddComponent<AimButton> ();
		Button ("NextWeapon", 0.1f, 0.8f).AddComponent<NextWeapon> ();
		Button ("Pause", 0.5f, 0.92f).AddComponent<Pause> ();

		GameObject zombie = new GameObject ("Zombie");
		Zombie z = zombie.AddComponent<Zombie> ();
		z.Blood = Prefab (Shown ("BloodSplat"));
		z.AttackSound = Clip ("zombie_attack");
		zombie.AddComponent<ZombieAttack> ();
		CharacterController body = zombie.AddComponent<CharacterController> ();
		body.center = new Vector3 (0, 1, 0);
		body.radius = 1.2f;
		zombie.AddComponent<Animation> ();
		zombie.AddComponent<AudioSource> ();
		Obj ("Hips", 0, 1, 0, zombie.transform);
		Obj ("Body", 0, 1, 0, zombie.transform).AddComponent<MeshRenderer> ().transform.localScale = new Vector3 (1, 2, 1);
		GameObject mobs = Obj ("MobSpawner", 0, 0, -30);
		mobs.AddComponent<MeshRenderer> ();
		mobs.AddComponent<MobSpawner> ().Mobs = new [] { Prefab (zombie) };

		GameObject junk = Item<Junk> ("Junk");
		junk.GetComponent<Junk> ().Name = "newspaper";
		GameObject items = Obj ("ItemSpawner", 8, 0, 0);
		items.AddComponent<MeshRenderer> ();
		items.AddComponent<ItemSpawner> ().Items = new [] {
			Item<AK47> ("AK47"), Item<AK47Ammo> ("AK47Ammo"), Item<Bandages> ("Bandages"), Item<PistolAmmo> ("PistolAmmo"),
			Item<Revolver> ("Revolver"), Item<RevolverAmmo> ("RevolverAmmo"), junk
		};

		GameObject billboard = Obj ("Billboard", 0, 5, 260);
		billboard.AddComponent<MeshRenderer> ();
		billboard.AddComponent<FacePlayer> ();
		Obj ("Wall", 0, 0.6f, 15).AddComponent<SphereCollider> ().radius = 6;
	}
}
