// The start: does the host's part in place of Unity's scenes and player. Register makes, for each build
// index, just the objects that its level's scripts look up; Main plays one round as a player would.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	// Blank assets, as many as a list in the Inspector holds.
	static List<T> Blank<T> (int count) where T : new() {
		var list = new List<T> ();
		for (int i = 0; i < count; i++) list.Add (new T ());
		return list;
	}

	/// <summary>
	/// The label's text stays null until something writes it, so a Say before that prints the
	/// caption and nothing after it.
	/// </summary>
	static GameObject TextObject (string name) {
		var text = new GameObject (name);
		text.AddComponent<Text> ();
		return text;
	}

	/// <summary>
	/// Each builder only creates objects, because Engine.Frame runs it after removing every object
	/// not marked kept. Loading an index with no builder here makes that frame throw
	/// KeyNotFoundException. Calling Register again replaces the builders.
	/// </summary>
	public static void Register () {
		Engine.Levels[0] = () => new GameObject ("Title").AddComponent<Title> ();
		Engine.Levels[1] = () => {
			var menu = new GameObject ("Menu");
			menu.AddComponent<PlayGame> ();
			menu.AddComponent<Instructions> ();
			menu.AddComponent<Credits> ();
			menu.AddComponent<QuitButton> ();
			// Seven controllers, like the seven SkinImages in level 2 and StandingSprites in level
			// 3, so every skin index has an entry in all three lists.
			new GameObject ("PlayerSkinControl").AddComponent<PlayerSkinControl> ().PlayerSkinAnimatorControllers = Blank<RuntimeAnimatorController> (7);
			new GameObject ("Music").AddComponent<SoundPlayerScript> ();
		};
		Engine.Levels[2] = () => {
			var camera = new GameObject ("Main Camera");
			// AddComponent sends Awake at once on an object already in the scene, so the
			// AudioSource is added before SkinSelect and exists whenever SkinSelect's Awake runs.
			camera.AddComponent<AudioSource> ();
			var skins = camera.AddComponent<SkinSelect> ();
			skins.SkinImage = new GameObject ("SkinImage");
			skins.SkinImage.AddComponent<Image> ();
			skins.SkinImages = Blank<Sprite> (7);
		};
		Engine.Levels[3] = PlayLevel;
		// Levels 4 and 5 get this one delegate, and level 6 calls it too, so each of them has a
		// Back object.
		Action back = () => new GameObject ("Back").AddComponent<BackToMenu> ();
		Engine.Levels[4] = Engine.Levels[5] = back;
		Engine.Levels[6] = () => {
			back ();
			TextObject ("ScoreText");
		};
	}

	static void PlayLevel () {
		var player = new GameObject ("Player");
		player.AddComponent<SpriteRenderer> ();
		player.AddComponent<Animator> ();
		player.AddComponent<AudioSource> ();
		player.AddComponent<PlayerMovement> ().StandingSprites = Blank<Sprite> (7);
		var tracker = player.AddComponent<CollitionTracker> ();
		tracker.HitAudio = new AudioClip ();
		// Engine.Prefab keeps HitPlayer out of the scene: it gets no Awake, Start or Update and is
		// not found by name, and only the copies made by Instantiate take part.
		tracker.HitPlayer = Engine.Prefab ("HitPlayer");
		// With time at 2, the tests see an instantiated copy survive two one-second frames and be
		// gone after a third.
		tracker.HitPlayer.AddComponent<CandyDrop> ().time = 2;
		new GameObject ("Cube").AddComponent<cubemovement> ();
		var camera = new GameObject ("Main Camera");
		// The z of -10 is kept while the camera follows; the tests expect (0, y, -10).
		camera.transform.position = new Vector3 (0, 0, -10);
		camera.AddComponent<CameraMovement> ().Player = player.transform;
		new GameObject ("PumpkinUI").AddComponent<Animator> ();

		// Tags are set in the initializer, so before any component is added and before any Awake
		// runs.
		var controller = new GameObject ("GameController") { tag = "GameController" };
		controller.AddComponent<ScoreKeeper> ().ScoreText = TextObject ("ScoreText");
		controller.AddComponent<Timer> ().timeText = TextObject ("TimeText");

		var house = new GameObject ("House") { tag = "House" };
		house.AddComponent<SpriteRenderer> ();
		house.AddComponent<AudioSource> ();
		house.AddComponent<Collider2D> ();
		house.AddComponent<HouseDeactivate> ();
		var lights = house.AddComponent<House> ();
		lights.HouseSprites = Blank<Sprite> (3);
		lights.HouseSpritesUnlit = Blank<Sprite> (3);
		lights.Doorbell = new AudioClip ();
		lights.GTFOList = Blank<AudioClip> (3);
		var prop = new GameObject ("Prop");
		prop.AddComponent<SpriteRenderer> ();
		prop.AddComponent<RandomShitGenerator> ().StuffSprites = Blank<Sprite> (3);

		// The enemy is a prefab too, so FindGameObjectWithTag("Enemy") gives null until the
		// spawner instantiates a copy, which Instantiate tags from the source.
		var enemy = Engine.Prefab ("Enemy");
		enemy.tag = "Enemy";
		enemy.AddComponent<Rigidbody2D> ();
		enemy.AddComponent<SpriteRenderer> ();
		enemy.AddComponent<Collider2D> ();
		enemy.AddComponent<Mover> ().speed = 2;
		var spawner = new GameObject ("EnemySpawner");
		// Spawned copies start here; the tests see a new enemy at y -5.
		spawner.transform.position = new Vector3 (0, -5, 0);
		var spawning = spawner.AddComponent<EnemySpawner> ();
		spawning.Enemy = enemy;
		spawning.MinSpawnWait = 1;
		spawning.MaxSpawnWait = 3;
		new GameObject ("Boundary").AddComponent<DestroyByBoundary> ();
	}

	/// <summary>
	/// -1 matches no build index, so the first Frame always prints its level.
	/// </summary>
	static int shown = -1;

	static void Frame () {
		// Each frame advances game time by half a second, so every second of a wait or timer takes
		// two frames.
		Engine.Frame (0.5f);
		if (Application.loadedLevel != shown) Console.WriteLine ("level " + (shown = Application.loadedLevel));
	}

	static void Say (string what, string name) {
		Console.WriteLine (what + " " + GameObject.Find (name).GetComponent<Text> ().text);
	}

	static void Main () {
		Register ();
		// LoadLevel only records the index. Level 0 is built at the end of the next Frame, and its
		// behaviours get Start only on the Frame after that.
		Application.LoadLevel (0);
		Frame ();
		// Held keys stay in Engine.Keys until cleared, so clearing them after this frame keeps
		// them out of the menu's frames.
		Engine.Keys.Add (KeyCode.Space);
		Frame ();
		Engine.Keys.Clear ();
		GameObject.Find ("Menu").GetComponent<PlayGame> ().onClick ();
		Frame ();
		var skins = GameObject.Find ("Main Camera").GetComponent<SkinSelect> ();
		// From skin 0, left wraps to 6 and the first right wraps back to 0, as the tests check, so
		// the second right leaves skin 1.
		skins.LeftButtonPress ();
		skins.RightButtonPress ();
		skins.RightButtonPress ();
		Frame ();
		Console.WriteLine ("skin " + skins.GetCurrentImageInt ());
		skins.NextLevel ();
		Frame ();

		var player = GameObject.Find ("Player");
		Engine.Keys.Add (KeyCode.UpArrow);
		Frame ();
		Frame ();
		Engine.Keys.Clear ();
		Console.WriteLine ("player at " + player.transform.position);
		// No physics runs, so a touch is made by sending OnTriggerEnter2D, with the house's
		// collider, to every component on the player.
		player.SendMessage ("OnTriggerEnter2D", GameObject.Find ("House").GetComponent<Collider2D> ());
		Say ("house rung, score", "ScoreText");
		while (GameObject.FindGameObjectWithTag ("Enemy") == null) Frame ();
		player.SendMessage ("OnTriggerEnter2D", GameObject.FindGameObjectWithTag ("Enemy").GetComponent<Collider2D> ());
		Say ("enemy hit, score", "ScoreText");
		Say ("time left", "TimeText");
		while (Application.loadedLevel != 6) Frame ();
		Say ("final score", "ScoreText");

		GameObject.Find ("Back").GetComponent<BackToMenu> ().onMenuClick ();
		Frame ();
		// Quit sets Engine.Running to false, so this Frame returns at once and the line below
		// prints quit.
		GameObject.Find ("Menu").GetComponent<QuitButton> ().onQuitClick ();
		Frame ();
		Console.WriteLine (Engine.Running ? "still running" : "quit");
	}
}
