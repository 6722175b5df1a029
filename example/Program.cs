// Does the engine's part for one session: lays out the scenes that the session visits in code, as
// their scene files would, steps frames and plays as a player would, through the game's own classes.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes in build order, laid out as their scene files would be; the tests lay them out too.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Creates a named object, hangs it under parent when one is given and sets its own active
	/// flag. Passing false keeps it hidden until game code shows it. The tests build their fixtures
	/// with it as well.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes an object through Obj and puts one new component of type T on it, returning the
	/// component rather than the object.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// A hidden panel carrying an EasyTween. The EasyTween used here flips visibility on each
	/// OpenCloseObjectAnimation call, so the first call shows the panel and the next hides it
	/// again.
	/// </summary>
	public static GameObject Panel(string name)
	{
		var go = Obj(name, null, false);
		go.AddComponent<EasyTween>();
		return go;
	}

	public static void MainMenuScene()
	{
		// The menu music starts hidden. The splash and the menu both point SoundObj at this one
		// object.
		var music = Obj("MenuMusic", null, false);
		music.AddComponent<AudioSource>();
		// The splash animation lives on a child of Splash. The splash test expects EndAnimation to
		// hide that parent and start this music.
		var splash = Add<LoadingTimer>("SplashAnim", Obj("Splash"));
		splash.gameObject.AddComponent<AudioSource>();
		splash.SoundObj = music;
		splash.Sound = new AudioClip();
		var menu = Add<MainMenu>("MainMenu");
		menu.SoundObj = music;
		menu.PlayObj = Obj("PlayPanel");
		menu.LoadingImg = Obj("Loading", null, false);
		Add<UnityAdsSample>("UnityAds");
	}

	/// <summary>
	/// Lays out four dogs, indexed 0 to 3, under the hidden DogSelection panel. Each dog's lock and
	/// unlock button are active only for dogs 1 to 3, so dog 0 is free. Each unlock button carries
	/// its dog's index as Type and has its own hidden NotEnough notice.
	/// </summary>
	public static void LevelSelectionScene()
	{
		var selection = Add<SelectionMenu>("SelectionMenu");
		selection.LevelSelect = Obj("LevelSelect");
		selection.DogSelection = Obj("DogSelection", null, false);
		selection.Nextbtn = Obj("Next", null, false);
		selection.Loading = Obj("Loading", null, false);
		selection.Dogs = new GameObject[4];
		selection.Circles = new GameObject[4];
		selection.DogsDescription = new GameObject[4];
		selection.DogLocks = new GameObject[4];
		selection.UnLockBtns = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			selection.Dogs[i] = Obj("Dog" + i, selection.DogSelection, false);
			selection.Circles[i] = Obj("Circle" + i, selection.DogSelection, false);
			selection.DogsDescription[i] = Obj("Description" + i, selection.DogSelection, false);
			selection.DogLocks[i] = Obj("DogLock" + i, selection.DogSelection, i > 0);
			var unlock = Add<UnLockBtn>("UnLock" + i, selection.DogSelection, i > 0);
			unlock.Type = i;
			unlock.NotEnough = Obj("NotEnough", null, false);
			selection.UnLockBtns[i] = unlock.gameObject;
		}
		var levelButton = Obj("Level1", selection.LevelSelect);
		// The level button's Text child reads WalkThrough, which is the name of scene 2. The
		// selection test expects nextBtn to load the scene named by this label.
		Add<Text>("Label", levelButton).text = "WalkThrough";
		// Lock1 sits on the level button and Lock2 directly under the panel. With no
		// UnLockedLevels saved, Unlockedlevels hides only the first.
		Add<Unlockedlevels>("Levels").Locks = new[] { Obj("Lock1", levelButton), Obj("Lock2", selection.LevelSelect) };
	}

	/// <summary>
	/// A level as WalkThrough lays it out: the dog, the thief hidden in the crowd (TargetItem) until
	/// the dog sniffs him out, the in-game UI with its panels, the UIController and the GameManager.
	/// </summary>
	public static void LevelScene()
	{
		var gameManager = Add<GameManager>("GameManager");
		// levelTime is in seconds of scaled time, and GameManager fails the level when it runs
		// out. That is far beyond the roughly 12 s that Main plays in this level.
		gameManager.levelTime = 120;
		gameManager.timerTickSound = Obj("TimerTick");
		var inGame = Obj("UI_InGame");
		var dogObj = Obj("Dog");
		// The Player tag is how Main finds the dog.
		dogObj.tag = "Player";
		dogObj.AddComponent<Animation>();
		dogObj.AddComponent<AudioSource>();
		dogObj.AddComponent<CapsuleCollider>();
		var dog = dogObj.AddComponent<DogScript>();
		dog.gameManager = gameManager;
		dog.UI_inGame = inGame;
		dog.Meter = Add<Image>("Meter", Obj("MeterBar", inGame));
		dog.sniffButton = Obj("Sniff", inGame);
		dog.attackButton = Obj("Attack", inGame, false);
		dog.jumpButton = Obj("Jump", inGame);
		dog.poppupText = Add<Text>("Popup", null, false);
		// The popup's Text and its object are one hidden object. Main prints the text after
		// sniffing.
		dog.poppup = dog.poppupText.gameObject;
		dog.DogBaG = Obj("DogBag", dogObj, false);
		dog.goSound = Add<AudioSource>("Go");
		dog.gotitSound = Add<AudioSource>("GotIt");
		dog.gudjobSound = Add<AudioSource>("GoodJob");
		dog.arrow = Obj("Arrow", null, false);
		dog.arrow.AddComponent<LookAt>().target = new GameObject[2];
		// Two hidden dog models under the dog. SelectedDog shows the one at
		// AppController.DogNumber.
		Add<SelectedDog>("SelectedDog").Dogs = new[] { Obj("Model0", dogObj, false), Obj("Model1", dogObj, false) };

		var thief = Obj("Thief");
		thief.tag = "TargetItem";
		// The thief stands 6 units along z from the origin, where the dog is created.
		thief.transform.position = new Vector3(0, 0, 6);
		Obj("Bag", thief);
		// The capsule collider starts disabled and the box collider enabled.
		// GetComponent<Collider>() in Main returns the capsule, because it was the first collider
		// added.
		thief.AddComponent<CapsuleCollider>().enabled = false;
		thief.AddComponent<BoxCollider>();
		thief.AddComponent<Rigidbody>();
		thief.AddComponent<Animator>();
		thief.AddComponent<AudioSource>();
		// The run script starts disabled. Its two waypoints sit at z = 26, at x = 0 and at x = 20,
		// and only the first waypoint's collider is enabled.
		var run = thief.AddComponent<EnemyRunMechAnim>();
		run.enabled = false;
		run.waypoints = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			var waypoint = Obj("Waypoint" + i);
			waypoint.tag = "Waypoint";
			waypoint.transform.position = new Vector3(20 * i, 0, 26);
			waypoint.AddComponent<BoxCollider>().enabled = i == 0;
			run.waypoints[i] = waypoint.transform;
		}

		// UIController gets the same GameManager and in-game UI as the dog. Its pause and result
		// panels come from Panel, so they start hidden and their first toggle shows them. Main
		// reads UI_LevelCompletePanel's active flag to report success.
		var ui = Add<UIController>("UIController");
		ui.gameManager = gameManager;
		ui.UI_InGame = inGame;
		ui.CurrentLevel = 1;
		ui.UI_LevelObjective = Obj("Objective");
		ui.UI_PauseButton = Obj("PauseButton");
		ui.UI_PausePanel = Panel("PausePanel");
		ui.UI_LevelCompletePanel = Panel("SuccessPanel");
		ui.UI_LevelFailedPanel = Panel("FailedPanel");
		ui.cctvCamera = Obj("CctvCamera", null, false);
		ui.endCam = Obj("EndCamera", null, false);
		ui.Loading = Obj("Loading", null, false);
		ui.DefuseButton = Obj("DefuseButton", null, false);
		ui.DefuseText = Obj("DefuseText", null, false);
		Add<AudioSource>("ButtonClickSound");
	}
}

static class Program
{
	/// <summary>
	/// Steps enough fixed frames to cover the given time, adding one because the division
	/// truncates. At time scale 1, Seconds(1) gives 1 / 0.02 = 50, plus one, so 51 frames or 1.02
	/// s.
	/// </summary>
	static void Seconds(float seconds) { Host.Step((int)(seconds / Host.FrameTime) + 1); }

	static void Say(string what) { Console.WriteLine("> " + what); }

	static void Main()
	{
		// Build order fixes the indices: 0 MainMenu, 1 LevelSelection, 2 WalkThrough. LoadLevel
		// only marks a scene as pending, and the first stepped frame lays it out at its end.
		Host.Scenes.Add(("MainMenu", Scenes.MainMenuScene));
		Host.Scenes.Add(("LevelSelection", Scenes.LevelSelectionScene));
		Host.Scenes.Add(("WalkThrough", Scenes.LevelScene));
		Application.LoadLevel(0);
		Seconds(1);

		Say("the splash plays its animation events");
		// Nothing plays animations, so the splash's animation event methods are called by hand, in
		// the order the splash test uses.
		var splash = UnityEngine.Object.FindObjectOfType<LoadingTimer>();
		splash.Sound1();
		splash.Sound2();
		splash.SlowVolume();
		splash.Stop();
		splash.EndAnimation();
		Seconds(1);

		Say("Play");
		UnityEngine.Object.FindObjectOfType<MainMenu>().Play();
		// Play loads the level selection about 3 s later, so three seconds are stepped.
		Seconds(3);

		Say("the WalkThrough level button, the first dog, Next");
		var selection = UnityEngine.Object.FindObjectOfType<SelectionMenu>();
		selection.Click(GameObject.Find("Level1"));
		selection.SelectDog(0);
		selection.nextBtn();
		// The level is loaded at the end of the next frame, and the remaining frames of the 0.1 s
		// run in it.
		Seconds(0.1f);

		Say("OK on the hint, Sniff with the thief in reach");
		var ui = UnityEngine.Object.FindObjectOfType<UIController>();
		var dog = GameObject.FindGameObjectWithTag("Player");
		var thief = GameObject.Find("Thief");
		ui.HintOK();
		ui.DogSniff();
		// No physics runs, so the dog's trigger contact with the thief is sent as a message, as
		// the engine would send it while the two overlap.
		dog.SendMessage("OnTriggerStay", thief.GetComponent<Collider>());
		Seconds(5);
		Say("popup: " + dog.GetComponent<DogScript>().poppupText.text);

		Say("Attack, and the dog touches the thief");
		ui.DogAttack();
		// The touch is likewise sent by hand, as a collision whose gameObject is the thief.
		dog.SendMessage("OnCollisionEnter", new Collision { gameObject = thief });
		Seconds(7);
		Say("success popup shown: " + ui.UI_LevelCompletePanel.activeSelf);
		// PlayerPrefs gives 0 for any key that was never set.
		Say("Coins " + PlayerPrefs.GetInt("Coins") + ", UnLockedLevels " + PlayerPrefs.GetInt("UnLockedLevels")
			+ ", LevelsUnlocked " + PlayerPrefs.GetInt("LevelsUnlocked"));
	}
}
