// One test a job of ../shared/JOBS.md, then the rules the jobs rest on; the levels are the example's.
// The stand-in's world is one static scene, so these stay in one class, run one at a time.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Engine keeps one static scene, so the constructor, which xUnit runs anew for each test, empties
/// it and registers the level builders again.
/// </summary>
public class JobTests {
	public JobTests () {
		Engine.Reset ();
		Program.Register ();
	}

	/// <summary>
	/// The loading Frame(0) passes no time and builds the level after its Start and Update pass, so
	/// the new objects get Start only on the next frame. Tests that need Start call Engine.Frame(0)
	/// once more.
	/// </summary>
	static void Load (int level) {
		Application.LoadLevel (level);
		Engine.Frame (0);
	}

	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	// Clicks a button's handler and runs the frame that loads what it asked for.
	static int Press (System.Action click) {
		click ();
		Engine.Frame (0);
		return Application.loadedLevel;
	}

	/// <summary>
	/// With no physics, a touch is sent straight to every component on the Player.
	/// </summary>
	static void Touch (GameObject other) {
		GameObject.Find ("Player").SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
	}

	static GameObject EnemyPrefab => Get<EnemySpawner> ("EnemySpawner").Enemy;

	/// <summary>
	/// Counts only objects in the scene, so the CandyDrop on the HitPlayer prefab is left out.
	/// </summary>
	static int CandyCount => Object.FindObjectsOfType (typeof (CandyDrop)).Length;

	static void PlayFromMenu (int skinPresses) {
		Load (1);
		Press (Get<PlayGame> ("Menu").onClick);
		var skins = Get<SkinSelect> ("Main Camera");
		for (int i = 0; i < skinPresses; i++) skins.RightButtonPress ();
		// This frame sends Start to level 2's behaviours before NextLevel is pressed.
		Engine.Frame (0);
		Press (skins.NextLevel);
	}

	[Fact]
	public void AnyKeyOnTheTitleGoesToTheMenu () {
		Load (0);
		// A frame with no key held keeps the title up.
		Engine.Frame (1);
		Assert.Equal (0, Application.loadedLevel);
		Engine.Keys.Add (KeyCode.Space);
		Engine.Frame (1);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonsLoadTheirLevelsAndQuitEndsTheGame () {
		Load (1);
		Assert.Equal (4, Press (Get<Instructions> ("Menu").onInstructionsClick));
		Assert.Equal (1, Press (Get<BackToMenu> ("Back").onMenuClick));
		Assert.Equal (5, Press (Get<Credits> ("Menu").onCreditsClick));
		// Credits led to level 5, which has only Back, so the menu is loaded again before the next
		// button is pressed.
		Load (1);
		Assert.Equal (2, Press (Get<PlayGame> ("Menu").onClick));
		Load (1);
		// Quit takes effect at once, with no frame.
		Get<QuitButton> ("Menu").onQuitClick ();
		Assert.False (Engine.Running);
	}

	[Fact]
	public void TheChosenSkinIsPutOnThePlayer () {
		// Two right presses from skin 0 pick index 2; the animator controller comes from the
		// PlayerSkinControl kept from level 1.
		PlayFromMenu (2);
		Assert.Equal (3, Application.loadedLevel);
		var player = GameObject.Find ("Player");
		Assert.Same (player.GetComponent<PlayerMovement> ().StandingSprites[2], player.GetComponent<SpriteRenderer> ().sprite);
		Assert.Same (Get<PlayerSkinControl> ("PlayerSkinControl").PlayerSkinAnimatorControllers[2], player.GetComponent<Animator> ().runtimeAnimatorController);
	}

	[Fact]
	public void SkinsWrapBothWaysAndSkinSixPlaysItsSound () {
		Load (2);
		// Start runs on this frame, since the Load frame built the level after its Start pass.
		Engine.Frame (0);
		var skins = Get<SkinSelect> ("Main Camera");
		// In the stub, isPlaying turns true at Play and stays true until two more frames have
		// ended.
		Assert.False (skins.GetComponent<AudioSource> ().isPlaying);
		skins.LeftButtonPress ();
		Assert.Equal (6, skins.GetCurrentImageInt ());
		Assert.Same (skins.SkinImages[6], Get<Image> ("SkinImage").sprite);
		Assert.True (skins.GetComponent<AudioSource> ().isPlaying);
		skins.RightButtonPress ();
		Assert.Equal (0, skins.GetCurrentImageInt ());
	}

	[Fact]
	public void ArrowKeysWalkThePlayerAndWasdTheCube () {
		Load (3);
		Engine.Keys.UnionWith (new[] { KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.W, KeyCode.D });
		// Half a second gives 3 units, so each walk is 6 units a second. Left and right held
		// together leave the player's x at 0.
		Engine.Frame (0.5f);
		var player = GameObject.Find ("Player").transform.position;
		var cube = GameObject.Find ("Cube").transform.position;
		Assert.Equal ((0f, 3f), (player.x, player.y));
		Assert.Equal ((3f, 3f), (cube.x, cube.y));
	}

	[Fact]
	public void TheCameraFollowsThePlayersYAlone () {
		Load (3);
		GameObject.Find ("Player").transform.position = new Vector3 (4, 10, 0);
		Engine.Frame (0);
		var camera = GameObject.Find ("Main Camera").transform.position;
		// x stays 0 and z stays -10, while y takes the player's 10.
		Assert.Equal ((0f, 10f, -10f), (camera.x, camera.y, camera.z));
	}

	[Fact]
	public void TheCameraStaysBetweenMinusOneAndFiftyOneWithOrWithoutAPlayer () {
		Load (3);
		var player = GameObject.Find ("Player").transform;
		var camera = Get<CameraMovement> ("Main Camera");
		// Above 51 and below -1 the camera stops at the limit. With no player the clamp still
		// pulls y 80 down to 51.
		player.position = new Vector3 (0, 60, 0);
		Engine.Frame (0);
		Assert.Equal (51f, camera.transform.position.y);
		player.position = new Vector3 (0, -5, 0);
		Engine.Frame (0);
		Assert.Equal (-1f, camera.transform.position.y);
		camera.Player = null;
		camera.transform.position = new Vector3 (0, 80, -10);
		Engine.Frame (0);
		Assert.Equal (51f, camera.transform.position.y);
	}

	[Fact]
	public void EnemiesSpawnAfterTheirWaitMoveUpAndGoAtTheBoundary () {
		Load (3);
		var spawner = Get<EnemySpawner> ("EnemySpawner");
		// With both waits at 1, nothing has spawned after two half-second frames, and the third
		// frame makes the first copy.
		spawner.MinSpawnWait = spawner.MaxSpawnWait = 1;
		Engine.Frame (0.5f);
		Engine.Frame (0.5f);
		Assert.Null (GameObject.FindGameObjectWithTag ("Enemy"));
		Engine.Frame (0.5f);
		var enemy = GameObject.FindGameObjectWithTag ("Enemy");
		// The copy is made after that frame's behaviour list was taken, so it first moves on the
		// next frame: speed 2 for 0.5 s takes it from -5 to -4.
		Assert.Equal (-5f, enemy.transform.position.y);
		Engine.Frame (0.5f);
		Assert.Equal (-4f, enemy.transform.position.y);
		Assert.Equal (7, enemy.GetComponent<SpriteRenderer> ().sortingOrder);
		enemy.transform.position = new Vector3 (0, 5, 0);
		Engine.Frame (0);
		Assert.Equal (3, enemy.GetComponent<SpriteRenderer> ().sortingOrder);

		var boundary = GameObject.Find ("Boundary");
		// Leaving the boundary removes the enemy at the end of the frame, while the House stays.
		boundary.SendMessage ("OnTriggerExit2D", GameObject.Find ("House").GetComponent<Collider2D> ());
		boundary.SendMessage ("OnTriggerExit2D", enemy.GetComponent<Collider2D> ());
		Engine.Frame (0);
		Assert.Null (GameObject.FindGameObjectWithTag ("Enemy"));
		Assert.NotNull (GameObject.Find ("House"));
	}

	[Fact]
	public void ALitHousePaysOnceAndAnEnemyCostsPoints () {
		Load (3);
		Engine.Frame (0);
		var house = GameObject.Find ("House");
		var lights = house.GetComponent<House> ();
		var pumpkin = Get<Animator> ("PumpkinUI");
		// A lit house pays 200 and swaps to an unlit sprite.
		Touch (house);
		Assert.Equal ("200", Get<Text> ("ScoreText").text);
		Assert.True (house.GetComponent<AudioSource> ().isPlaying);
		Assert.Contains (house.GetComponent<SpriteRenderer> ().sprite, lights.HouseSpritesUnlit);
		Assert.True (pumpkin.GetBool ("Animate"));
		// The stub Animator runs no states, so the pumpkin's exit callback is called by hand to
		// clear Animate.
		new Pumpkin ().OnStateExit (pumpkin, new AnimatorStateInfo (), 0);
		Assert.False (pumpkin.GetBool ("Animate"));

		// The house plays the doorbell first, then two frames later one of its GTFOList clips.
		Engine.Frame (0);
		Assert.Same (lights.Doorbell, house.GetComponent<AudioSource> ().clip);
		Engine.Frame (0);
		Engine.Frame (0);
		Assert.Contains (house.GetComponent<AudioSource> ().clip, lights.GTFOList);
		// Touching the house again once it is unlit leaves the score at 200.
		Touch (house);
		Assert.Equal ("200", Get<Text> ("ScoreText").text);

		// The prefab's collider stands for an enemy: the score drops from 200 to 100, the hit
		// sound plays and one candy appears.
		Touch (EnemyPrefab);
		Assert.Equal ("100", Get<Text> ("ScoreText").text);
		var sound = Get<AudioSource> ("Player");
		Assert.Same (Get<CollitionTracker> ("Player").HitAudio, sound.clip);
		Assert.True (sound.isPlaying);
		Assert.Equal (1, CandyCount);
	}

	[Fact]
	public void AHitUnderOneHundredCostsNothingAndTheEffectNeedsPointsLeft () {
		Load (3);
		Engine.Frame (0);
		var score = Get<ScoreKeeper> ("GameController");
		// At 50 the score stays, but the candy still drops. At exactly 100 the score goes to 0 and
		// no second candy appears.
		score.Score = 50;
		Touch (EnemyPrefab);
		Assert.Equal (50, score.Score);
		Assert.Equal (1, CandyCount);
		score.Score = 100;
		Touch (EnemyPrefab);
		Assert.Equal (0, score.Score);
		Assert.Equal (1, CandyCount);
	}

	[Fact]
	public void TheTimerEndsTheRoundOnTheFinalScore () {
		PlayFromMenu (0);
		// With 2.5 s and one-second frames, the display reads 1 and then 0 while still on level 3.
		// The next half second ends the round and loads level 6, whose score text shows the 200
		// earned from the house.
		Get<Timer> ("GameController").targetTime = 2.5f;
		Engine.Frame (0);
		Touch (GameObject.Find ("House"));
		Engine.Frame (1);
		Assert.Equal ("1", Get<Text> ("TimeText").text);
		Engine.Frame (1);
		Assert.Equal ("0", Get<Text> ("TimeText").text);
		Assert.Equal (3, Application.loadedLevel);
		Engine.Frame (0.5f);
		Assert.Equal (6, Application.loadedLevel);
		Assert.Equal ("200", Get<Text> ("ScoreText").text);
	}

	[Fact]
	public void ThePlayLevelResetsTheCarriedScore () {
		Load (1);
		Get<PlayerSkinControl> ("PlayerSkinControl").Score = 500;
		// The kept PlayerSkinControl survives the load, and level 3 sets its Score back to 0.
		Load (3);
		Assert.Equal (0, Get<PlayerSkinControl> ("PlayerSkinControl").Score);
	}

	[Fact]
	public void SceneryPicksFromItsSpritesAndCandyGoesAfterItsTime () {
		Load (3);
		Engine.Frame (0);
		var house = GameObject.Find ("House");
		Assert.Contains (house.GetComponent<SpriteRenderer> ().sprite, house.GetComponent<House> ().HouseSprites);
		Assert.Contains (Get<SpriteRenderer> ("Prop").sprite, Get<RandomShitGenerator> ("Prop").StuffSprites);
		Assert.True (house.GetComponent<HouseDeactivate> ().IsActive);

		// Instantiate puts a copy of the candy prefab into the scene; with time 2 it is still
		// there after two one-second frames and gone after the third.
		Object.Instantiate (Get<CollitionTracker> ("Player").HitPlayer, new Vector3 (), Quaternion.identity);
		Engine.Frame (1);
		Engine.Frame (1);
		Assert.Equal (1, CandyCount);
		Engine.Frame (1);
		Assert.Equal (0, CandyCount);
	}

	[Fact]
	public void OneMusicPlayerAndOneSkinKeeperLiveOn () {
		Load (1);
		var keeper = GameObject.Find ("PlayerSkinControl");
		var music = GameObject.Find ("Music");
		Load (4);
		// Going back to the menu rebuilds Music, so for one frame there are two
		// SoundPlayerScripts. After one more frame, only the first keeper and music remain.
		Press (Get<BackToMenu> ("Back").onMenuClick);
		Assert.Equal (2, Object.FindObjectsOfType (typeof (SoundPlayerScript)).Length);
		Engine.Frame (0);
		Assert.Equal (new Object[] { keeper.GetComponent<PlayerSkinControl> () }, Object.FindObjectsOfType (typeof (PlayerSkinControl)));
		Assert.Equal (new Object[] { music.GetComponent<SoundPlayerScript> () }, Object.FindObjectsOfType (typeof (SoundPlayerScript)));
	}
}
