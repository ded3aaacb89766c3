/*
 * Drives the game through scripted commands ("tap", "wait", "move", "drag", "hold", "click",
 * "key") passed one at a time to Player.Run. Each test then checks the scene, transforms, static
 * fields and the text captured from Engine.Out. Every test begins with Start, which points saved
 * settings at a file, resets the game's statics and captures output before booting for a platform.
 * Count and Hud read that output and GUILayout.labels. MoveTo and Pick move the player by relative
 * offsets, so pickups and spawners react as they would to walking.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job driven through the start program's scenes and the engine stand-in's frames.
public class JobTests
{
	/// <summary>
	/// Captured text of the current run. It is replaced by every Start, so Count only sees lines
	/// written since the latest Start.
	/// </summary>
	StringWriter output;

	// A new run of the program, with its own saved settings unless given.
	string Start (RuntimePlatform platform = RuntimePlatform.Android, string prefs = null)
	{
		// Without prefs, a new temp file means no saved game or options carry over from another
		// test. Passing an earlier run's path, which Start returns, lets a test reopen what that
		// run saved.
		PlayerPrefs.file = prefs ?? Path.GetTempFileName ();
		// The game's statics, as a new process has them.
		PlayerManager.Health = 100;
		PlayerManager.KillCount = 0;
		WeaponManager.Ammo_Pistol = 16;
		WeaponManager.Ammo_Revolver = WeaponManager.Ammo_AssaultRifle = 0;
		WeaponManager.Weapons = new System.Collections.ArrayList ();
		// SelectedWeaponIndex is non-public, so it is reset through reflection; without this, a
		// test would begin on whatever weapon the previous test left selected.
		typeof (WeaponManager).GetField ("SelectedWeaponIndex", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, 0);
		// Assigned before Boot, so anything Boot writes already lands in this run's output.
		Engine.Out = output = new StringWriter ();
		Player.Boot (platform);
		return PlayerPrefs.file;
	}

	/// <summary>
	/// Commands run in order, each seeing the state the earlier ones left.
	/// </summary>
	static void Run (params string[] commands)
	{
		foreach (string c in commands)
			Player.Run (c);
	}

	/// <summary>
	/// Matches whole lines only, after trimming trailing whitespace such as a "\r"; a line that
	/// merely contains the text does not count.
	/// </summary>
	int Count (string line) => output.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);
	/// <summary>
	/// For example "Health: 100 | Ammo: 16 | Kills: 0 | G17".
	/// </summary>
	static string Hud => string.Join (" | ", GUILayout.labels);
	static Transform Me => GameObject.Find ("Player").transform;
	static Camera Cam => Camera.main;
	static bool Shown (string name) => GameObject.Find (name).GetComponent<GUITexture> ().enabled;
	static string MessageText => GameObject.Find ("Message").GetComponent<GUIText> ().text;
	static GameObject[] Zombies => GameObject.FindGameObjectsWithTag ("Zombie");
	/// <summary>
	/// Ordered by distance from the player; First throws when no zombie exists.
	/// </summary>
	static GameObject Nearest => Zombies.OrderBy (z => Vector3.Distance (z.transform.position, Me.position)).First ();

	/// <summary>
	/// The move command takes an offset, not a destination, so the target becomes its difference
	/// from the current position. Invariant formatting keeps a dot as the decimal separator in any
	/// culture.
	/// </summary>
	static void MoveTo (Vector3 p)
	{
		Vector3 d = p - Me.position;
		Run (FormattableString.Invariant ($"move {d.x} {d.y} {d.z}"));
	}

	/// <summary>
	/// Added in this order, NextWeapon goes from the pistol to the rifle, then the revolver, as the
	/// cycling test shows.
	/// </summary>
	static void OwnAllWeapons ()
	{
		WeaponManager.Weapons.Add (Weapon.AssaultRifle);
		WeaponManager.Weapons.Add (Weapon.Revolver);
	}

	// One of the item spawner's prefabs laid beside the player, who steps onto it.
	static GameObject Pick (string item)
	{
		// First throws if no prefab has that name.
		GameObject prefab = GameObject.Find ("ItemSpawner").GetComponent<ItemSpawner> ().Items.First (i => i.name == item);
		// Laid 3 units along -x, then "move -3 0 0" puts the player on it. Callers test the
		// returned object as a bool, which is false once the pickup has destroyed it.
		GameObject laid = (GameObject)UnityEngine.Object.Instantiate (prefab, Me.position + new Vector3 (-3, 0, 0), Quaternion.identity);
		Run ("move -3 0 0");
		return laid;
	}

	[Fact]
	public void NewGameStandsAtASpawnPointWithAFullHud ()
	{
		Start ();
		// What a lost game leaves in the statics of the same run.
		PlayerManager.Health = 0;
		PlayerManager.KillCount = 3;
		WeaponManager.Ammo_Pistol = 0;
		// The asserts below show New Game restores health, kills and pistol ammo whatever these
		// were.
		Run ("tap NewGame", "wait 0.1");
		Assert.Equal ("GameScene", Engine.scene);
		// Either of the two spawn points is accepted.
		Assert.Contains (Me.position, new [] { new Vector3 (-2, 0, 0), new Vector3 (2, 0, 0) });
		Assert.Equal ("Health: 100 | Ammo: 16 | Kills: 0 | G17", Hud);
	}

	[Fact]
	public void ContinueBringsBackTheSavedGameInTheSameRunAndANewOne ()
	{
		string prefs = Start ();
		// A fresh prefs file shows no Continue button.
		Assert.Null (GameObject.Find ("Continue"));
		Run ("tap NewGame", "wait 0.05", "move 0 0 3");
		PlayerManager.Health = 42;
		PlayerManager.KillCount = 3;
		WeaponManager.Ammo_Pistol = 5;
		// Taking the AK47 is what the reload later shows as the rifle owned with 30 rounds.
		Pick ("AK47");
		Vector3 saved = Me.position;
		DateTime spawned = Me.GetComponent<PlayerManager> ().SpawnTime;
		Run ("tap Pause", "tap Quit");
		Assert.Equal ("MainMenu", Engine.scene);
		// Round 0 continues within the same run. Round 1 boots a new run on the same prefs file,
		// where Start has reset the statics, so the values must come back from the saved data.
		for (int run = 0; run < 2; run++) {
			if (run == 1)
				Start (prefs: prefs);
			Run ("tap Continue", "wait 0.1");
			Assert.Equal ("GameScene", Engine.scene);
			Assert.Equal (saved, Me.position);
			Assert.Equal (spawned, Me.GetComponent<PlayerManager> ().SpawnTime);
			Assert.Equal (42, PlayerManager.Health);
			Assert.Equal (3, PlayerManager.KillCount);
			Assert.Equal (5, WeaponManager.Ammo_Pistol);
			Assert.Equal (30, WeaponManager.Ammo_AssaultRifle);
			Assert.Contains (Weapon.AssaultRifle, WeaponManager.Weapons.Cast<Weapon> ());
			Assert.DoesNotContain (Weapon.Revolver, WeaponManager.Weapons.Cast<Weapon> ());
			Run ("tap Pause", "tap Quit");
		}
	}

	[Fact]
	public void GraphicsQualitySetsTheViewAndTheAmbience ()
	{
		Start ();
		// Each tuple is (choice, far clip plane, fog end, ambience on). The empty choice checks
		// the defaults before any option is picked, and they match High: 200, 300, ambience on.
		foreach ((string choice, float far, float fog, bool ambience) in new [] { ("", 200f, 300f, true), ("Low", 50f, 70f, false), ("Medium", 100f, 150f, false), ("High", 200f, 300f, true) }) {
			if (choice != "") {
				Run ("tap Options");
				Assert.Equal ("Options", Engine.scene);
				Run ("tap Graphics" + choice);
				Assert.Equal ("MainMenu", Engine.scene);
				// The stored value is the button's suffix.
				Assert.Equal (choice, PlayerPrefs.GetString ("Quality"));
			}
			Run ("tap NewGame", "wait 0.05");
			Assert.Equal ((far, fog), (Cam.farClipPlane, RenderSettings.fogEndDistance));
			Assert.Equal (ambience, GameObject.Find ("Ambience").GetComponent<AudioSource> ().enabled);
			Run ("tap Pause", "tap Quit");
		}
	}

	[Fact]
	public void SensitivityScalesHowFarTheSameDragTurns ()
	{
		Start ();
		// Sets the sensitivity unless the choice is empty, starts a new game, drags the same "2
		// 0", reads the player's yaw and quits back to the menu.
		float Turn (string choice)
		{
			if (choice != "")
				Run ("tap Options", "tap Sensitivity" + choice);
			Assert.Equal ("MainMenu", Engine.scene);
			Run ("tap NewGame", "wait 0.05", "drag 2 0");
			float turned = Me.rotation.eulerAngles.y;
			Run ("tap Pause", "tap Quit");
			return turned;
		}
		// The order matters: medium is read before any choice is stored, and High comes last, so
		// it is the value left in the prefs.
		float medium = Turn (""), low = Turn ("Low"), high = Turn ("High");
		Assert.Equal ("High", PlayerPrefs.GetString ("Sensitivity"));
		Assert.InRange (medium, 20, 90);
		// Low turns about half as far as the default and High about twice, with slack; for
		// example, medium 40 allows low 16–24 and high 64–96.
		Assert.InRange (low / medium, 0.4f, 0.6f);
		Assert.InRange (high / medium, 1.6f, 2.4f);
	}

	[Fact]
	public void DragOnTheRightTurnsThePlayerAndTiltsTheCameraButNotOnTheLeftThird ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05");
		// A touch at x = 50, in the left third of the screen, is ignored, so the player and the
		// camera still face straight ahead.
		Player.Gesture (new Vector2 (50, Screen.height / 2), new Vector2 (5, 5), 0.5f, TouchPhase.Moved);
		Assert.Equal (Vector3.forward, Me.forward);
		Assert.Equal (Vector3.forward, Cam.transform.forward);
		Run ("drag 2 2");
		Assert.InRange (Me.rotation.eulerAngles.y, 20, 90);
		// Unity reports euler angles in 0–360, so 270–350 is a pitch of -90 to -10 degrees, a tilt
		// upward.
		Assert.InRange (Cam.transform.localEulerAngles.x, 270, 350);
	}

	[Fact]
	public void ShootingAZombieFiveTimesKillsItAndItIsGoneASecondLater ()
	{
		Start ();
		// The 1.1 second wait gives zombies time to appear, and Aim turns the player to the
		// nearest one so the shots hit it.
		Run ("tap NewGame", "wait 1.1", "tap Aim");
		Run ("hold Shoot 2.3");
		int shots = Count ("sound: shot_Handgun");
		// Five or six shots fit in 2.3 seconds of holding, with one sound line and one recoil line
		// each.
		Assert.InRange (shots, 5, 6);
		Assert.Equal (shots, Count ("animation: Handgun recoil_Handgun"));
		// Ammo falls by the number of shots; six shots leave "Ammo: 10".
		Assert.Equal ("Health: 100 | Ammo: " + (16 - shots) + " | Kills: 1 | G17", Hud);
		// Exactly five splats even when six shots were fired, matching the five hits that kill.
		Assert.Equal (5, Engine.objects.Count (g => g.name == "BloodSplat(Clone)"));
		Assert.Equal (1, Count ("animation: Zombie(Clone) fallToFace"));
		// The dead zombie still counts during its fall and is gone 1.1 seconds later.
		Assert.Equal (4, Zombies.Length);
		Run ("wait 1.1");
		Assert.Equal (3, Zombies.Length);
	}

	[Fact]
	public void FireIntervalDependsOnTheWeaponAndAnEmptyGunOnlyClicks ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.6");
		OwnAllWeapons ();
		WeaponManager.Ammo_AssaultRifle = WeaponManager.Ammo_Revolver = 50;
		// Each tuple is (sound suffix, fewest, most) shots in one second of holding. NextWeapon
		// then moves on in the cycle: handgun, AK47, revolver.
		foreach ((string gun, int least, int most) in new [] { ("Handgun", 2, 3), ("AK47", 7, 11), ("Revolver", 1, 2) }) {
			Run ("hold Shoot 1", "wait 1.1");
			Assert.InRange (Count ("sound: shot_" + gun), least, most);
			Run ("tap NextWeapon");
		}
		// Facing the wall: the shots left the bullet-hit effect on it.
		Assert.Contains (Engine.objects, g => g.name == "BulletHit(Clone)" && Math.Abs (g.transform.position.z - 10) < 1.5);
		// With the pistol empty, a tap only plays no_ammo, and ammo stays at 0 rather than going
		// negative.
		WeaponManager.Ammo_Pistol = 0;
		Run ("tap Shoot");
		Assert.Equal (1, Count ("sound: no_ammo"));
		Assert.Equal (0, WeaponManager.Ammo_Pistol);
	}

	[Fact]
	public void AimZoomsSlidesTheGunAndTurnsToTheNearestZombieThenReleases ()
	{
		Start ();
		Run ("tap NewGame", "wait 1.1", "tap Aim", "wait 0.5", "tap Aim", "wait 1");
		Transform gun = GameObject.Find ("Handgun").transform;
		IronSights sights = gun.GetComponent<IronSights> ();
		Assert.False (Shown ("Crosshair"));
		Assert.Equal (30, Cam.fieldOfView);
		Assert.True (Vector3.Distance (gun.localPosition, sights.AimPosition) < 0.01f);
		Vector3 toZombie = Nearest.transform.position - Me.position;
		Assert.True (Vector3.Distance (Me.forward, toZombie.normalized) < 0.01f);
		// The camera points one unit above the zombie's position rather than at its feet.
		Vector3 toBody = Nearest.transform.position + Vector3.up - Cam.transform.position;
		Assert.True (Vector3.Distance (Cam.transform.forward, toBody.normalized) < 0.01f);
		Run ("tap Aim", "wait 0.5");
		Assert.True (Shown ("Crosshair"));
		Assert.Equal (60, Cam.fieldOfView);
		Assert.Equal (sights.HipPosition, gun.localPosition);
	}

	[Fact]
	public void NextWeaponCyclesThroughTheOwnedWeapons ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05");
		OwnAllWeapons ();
		WeaponManager.Ammo_Revolver = 6;
		// Each tuple is the one active child of "Weapons" and the HUD tail after each tap. The
		// third tap wraps back to the handgun. The AK47 shows 0 because rifle ammo was never set
		// here.
		foreach ((string name, string hud) in new [] { ("AK47", "Ammo: 0 | Kills: 0 | AK-47"), ("Revolver", "Ammo: 6 | Kills: 0 | Magnum"), ("Handgun", "Ammo: 16 | Kills: 0 | G17") }) {
			Run ("tap NextWeapon");
			Assert.EndsWith (hud, Hud);
			Assert.Equal (new [] { name }, Enumerable.Range (0, 3).Select (GameObject.Find ("Weapons").transform.GetChild).Where (t => t.gameObject.activeInHierarchy).Select (t => t.name));
		}
	}

	[Fact]
	public void EachPickupGivesItsShareShowsItsMessageAndIsGone ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05");
		// Each tuple is (item, message, reader of the affected count, count after pickup). A gun's
		// first pickup gives it with 30 or 6 rounds, and a repeat pickup adds the same as ammo.
		// Ammo items add 30, 6 or 16. The newspaper leaves the weapon count at three.
		foreach ((string item, string message, Func<int> ammo, int expected) in new (string, string, Func<int>, int)[] {
			("AK47", "Found AK47", () => WeaponManager.Ammo_AssaultRifle, 30),
			("AK47", "Found AK47 ammo", () => WeaponManager.Ammo_AssaultRifle, 60),
			("AK47Ammo", "Found AK47 ammo", () => WeaponManager.Ammo_AssaultRifle, 90),
			("Revolver", "Found Magnum", () => WeaponManager.Ammo_Revolver, 6),
			("Revolver", "Found Magnum ammo", () => WeaponManager.Ammo_Revolver, 12),
			("RevolverAmmo", "Found magnum ammo", () => WeaponManager.Ammo_Revolver, 18),
			("PistolAmmo", "Found pistol ammo", () => WeaponManager.Ammo_Pistol, 32),
			("Junk", "Found newspaper", () => WeaponManager.Weapons.Count, 3) }) {
			// False means the item was destroyed on pickup.
			Assert.False (Pick (item));
			Assert.Equal (message, MessageText);
			Assert.Equal (expected, ammo ());
			if (message == "Found AK47" || message == "Found Magnum")
				Assert.Equal (message.Substring (6).Replace ("AK47", "AK-47"), WeaponManager.GetWeaponName ());
		}
		// Of the eight pickups, seven play pickup_ammo and the eighth plays pickup_bandage.
		Assert.Equal (7, Count ("sound: pickup_ammo"));
		Assert.Equal (1, Count ("sound: pickup_bandage"));
		// Bandages are left lying at full health, and heal 20 up to 100.
		Assert.True (Pick ("Bandages"));
		PlayerManager.Health = 90;
		Assert.False (Pick ("Bandages"));
		// 90 plus 20, capped at 100.
		Assert.Equal (100, PlayerManager.Health);
		Assert.Equal ("Found bandages", MessageText);
	}

	[Fact]
	public void ItemSpawnerRefillsOnlyOnceAllAreTakenAndItsTimeHasPassed ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05");
		Transform spawner = GameObject.Find ("ItemSpawner").transform;
		Assert.Equal (4, spawner.childCount);
		// Low health makes the bandages pickable too, so all four items are taken.
		PlayerManager.Health = 1;
		// ToArray snapshots the children before pickups destroy them; `if (item)` skips any
		// already gone.
		foreach (Transform item in Enumerable.Range (0, 4).Select (spawner.GetChild).ToArray ())
			if (item)
				MoveTo (item.position);
		Assert.Equal (0, spawner.childCount);
		Run ("move -20 0 0", "wait 0.1");
		Assert.Equal (0, spawner.childCount);
		// Walking away alone did not refill the items; with Duration at 0, one frame brings all
		// four back.
		spawner.GetComponent<ItemSpawner> ().Duration = 0;
		Run ("wait 0.05");
		Assert.Equal (4, spawner.childCount);
	}

	[Fact]
	public void ZombiesSpawnIdleWalkUpBiteAndAreRemovedFarAway ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.5");
		Transform spawner = GameObject.Find ("MobSpawner").transform;
		Assert.Equal (4, spawner.childCount);
		// Spawned 5 to 9 units from the origin along x.
		Assert.All (Zombies, z => Assert.InRange (Math.Abs (z.transform.position.x), 5, 9));
		Vector3[] before = Zombies.Select (z => z.transform.position).ToArray ();
		Run ("wait 0.3");
		// Unmoved while the player is far away.
		Assert.Equal (before, Zombies.Select (z => z.transform.position));
		MoveTo (Nearest.transform.position + new Vector3 (0, 0, 12));
		Run ("wait 4");
		// After 4 seconds, a zombie has walked from 12 units away to within 1.5–5 units.
		Assert.InRange (Vector3.Distance (Nearest.transform.position, Me.position), 1.5f, 5);
		int bites = Count ("sound: zombie_attack");
		// Each bite costs one health, so health is 100 minus the number of zombie_attack sounds.
		Assert.Equal (100 - bites, PlayerManager.Health);
		Assert.True (bites >= 1 && Count ("animation: Zombie(Clone) attack1") >= bites);
		// Each zombie at hand bites at most every 800 ms: twice at most in a second.
		int atHand = Zombies.Count (z => Vector3.Distance (z.transform.position, Me.position) < 6);
		Run ("wait 1");
		// New damage over that second must be between 1 and 2 per zombie at hand. For example,
		// with 3 earlier bites and one zombie at hand, total losses of 4 or 5 pass, giving 1 and
		// 0.
		Assert.InRange (bites + atHand * 2 - (100 - PlayerManager.Health), 0, atHand * 2 - 1);
		Assert.Contains (" attacking", output.ToString ());
		// Going 250 units away clears the spawner; with Duration 0, coming back respawns four.
		Run ("move 0 0 250", "wait 0.05");
		Assert.Equal (0, spawner.childCount);
		spawner.GetComponent<MobSpawner> ().Duration = 0;
		Run ("move 0 0 -250", "wait 0.05");
		Assert.Equal (4, spawner.childCount);
	}

	[Fact]
	public void BitesHurtKnockBackShowBloodAndKill ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.1");
		PlayerManager.Health = 5;
		MoveTo (Nearest.transform.position + new Vector3 (0, 0, -4));
		Vector3 before = Me.position;
		// Steps 10 ms frames until the first bite, keeping the position from just before it.
		while (PlayerManager.Health == 5) {
			before = Me.position;
			Run ("wait 0.01");
		}
		// More than one zombie may bite in the same frame.
		Assert.Equal (0.5f * (5 - PlayerManager.Health), Vector3.Distance (before, Me.position), 3);
		Assert.True (Shown ("Blood"));
		// Either sign, as long as the magnitude is 1.
		Assert.Equal (1, Math.Abs (GameObject.Find ("Blood").transform.localScale.x));
		float health = PlayerManager.Health;
		Run ("wait 0.2");
		// The overlay is gone after 0.2 seconds unless another bite came.
		Assert.True (!Shown ("Blood") || PlayerManager.Health < health);
		Run ("wait 4");
		// The last 5 health runs out within 4 seconds, and health ends at exactly 0.
		Assert.Equal ("GameOver", Engine.scene);
		Assert.Equal (0, PlayerManager.Health);
	}

	[Fact]
	public void GameOverGoesToTheMenuOnlyAfterThreeSeconds ()
	{
		Start ();
		Application.LoadLevel ("GameOver");
		// Taps at 0.05 seconds and at 2.05 seconds stay on GameOver; the tap at 3.05 seconds
		// leaves.
		Run ("wait 0.05", "tap GameOver", "wait 2");
		Assert.Equal ("GameOver", Engine.scene);
		Run ("wait 1", "tap GameOver");
		Assert.Equal ("MainMenu", Engine.scene);
	}

	[Fact]
	public void PauseStopsTimeResumeStartsItQuitSavesToTheMenu ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05", "tap Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("Resume") && Shown ("Quit"));
		Run ("tap Resume");
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("Resume"));
		Run ("tap Pause", "tap Quit");
		Assert.Equal ("MainMenu", Engine.scene);
		// The saved flag is what makes Continue appear on the menu.
		Assert.Equal (1, PlayerPrefs.GetInt ("loadgame"));
		Assert.NotNull (GameObject.Find ("Continue"));
	}

	[Fact]
	public void HudFollowsTheGameAndAMessageStaysTwoSecondsUnlessReplaced ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05");
		Pick ("PistolAmmo");
		Run ("wait 0.05");
		// 16 pistol rounds plus 16 picked up.
		Assert.Equal ("Health: 100 | Ammo: 32 | Kills: 0 | G17", Hud);
		Run ("wait 1.5");
		// At 1.55 seconds the first message is replaced; one second later the new text still
		// shows, though 2.55 seconds have passed since the first. It is hidden 2.2 seconds after
		// the replacement.
		Pick ("Junk");
		Run ("wait 1");
		Assert.True (GameObject.Find ("Message").GetComponent<GUIText> ().enabled);
		Assert.Equal ("Found newspaper", MessageText);
		Run ("wait 1.2");
		Assert.False (GameObject.Find ("Message").GetComponent<GUIText> ().enabled);
	}

	[Fact]
	public void BillboardStaysHiddenUntilThePlayerIsNearThenTurnsWithThePlayer ()
	{
		Start ();
		Run ("tap NewGame", "wait 0.05");
		GameObject board = GameObject.Find ("Billboard");
		Assert.False (board.GetComponent<MeshRenderer> ().enabled);
		// Visible once the player is 80 units along z; after the drag, the board's forward matches
		// the player's.
		Run ("move 0 0 80", "drag 3 0");
		Assert.True (board.GetComponent<MeshRenderer> ().enabled);
		// With precision 0, the rounded yaw must not be 0.
		Assert.NotEqual (0, Me.rotation.eulerAngles.y, 0);
		Assert.Equal (Me.forward, board.transform.forward);
	}

	[Fact]
	public void ZombieCanSeeMeOnlyInsideTheCameraView ()
	{
		Start ();
		Run ("tap NewGame", "wait 1.1");
		// No zombie sees the player until Aim turns the view toward the nearest one.
		Assert.All (Zombies, z => Assert.False (z.GetComponent<Zombie> ().CanSeeMe ()));
		Run ("tap Aim");
		Assert.True (Nearest.GetComponent<Zombie> ().CanSeeMe ());
	}

	[Fact]
	public void MouseAndKeysWorkOnlyOnAWindowsPlayer ()
	{
		// On Android, mouse clicks and keys change nothing: the menu stays until a tap, and
		// afterwards field of view, ammo, time scale and the quit flag keep their defaults. On the
		// Windows player, right-click aims, a click fires one round, a click pauses and Escape
		// sets the quit flag.
		foreach (RuntimePlatform platform in new [] { RuntimePlatform.Android, RuntimePlatform.WindowsPlayer }) {
			bool windows = platform == RuntimePlatform.WindowsPlayer;
			Start (platform);
			Run ("click NewGame", "wait 0.05");
			Assert.Equal (windows ? "GameScene" : "MainMenu", Engine.scene);
			if (!windows)
				Run ("tap NewGame", "wait 0.05");
			Run ("wait 0.6", "rightclick", "click Shoot", "click NextWeapon");
			Assert.Equal (windows ? 30 : 60, Cam.fieldOfView);
			Assert.Equal (windows ? 15 : 16, WeaponManager.Ammo_Pistol);
			Run ("click Pause");
			Assert.Equal (windows ? 0 : 1, Time.timeScale);
			Run ("key Escape");
			Assert.Equal (windows, Application.quit);
		}
	}
}
