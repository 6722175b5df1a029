// Does the engine's part for one session: lays out the scenes that the session visits in code, as
// their scene files would, steps frames and plays as a player would, through the game's own classes.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static void Seconds(float seconds) { Host.Step((int)(seconds / Host.FrameTime) + 1); }

	static void Say(string what) { Console.WriteLine("> " + what); }

	static LoadingTimer splash;
	static MainMenu menu;
	static SelectionMenu selection;
	static GameObject levelButton, dog, thief, successPanel;
	static UIController ui;

	static void MainMenuScene()
	{
		var music = Obj("MenuMusic", null, false);
		music.AddComponent<AudioSource>();
		var splashObj = Obj("SplashAnim", Obj("Splash"));
		splashObj.AddComponent<AudioSource>();
		splash = splashObj.AddComponent<LoadingTimer>();
		splash.SoundObj = music;
		splash.Sound = new AudioClip();
		menu = Obj("MainMenu").AddComponent<MainMenu>();
		menu.SoundObj = music;
		menu.PlayObj = Obj("PlayPanel");
		menu.LoadingImg = Obj("Loading", null, false);
		Obj("UnityAds").AddComponent<UnityAdsSample>();
	}

	static void LevelSelectionScene()
	{
		selection = Obj("SelectionMenu").AddComponent<SelectionMenu>();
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
			selection.UnLockBtns[i] = Obj("UnLock" + i, selection.DogSelection, i > 0);
			var unlock = selection.UnLockBtns[i].AddComponent<UnLockBtn>();
			unlock.Type = i;
			unlock.NotEnough = Obj("NotEnough", null, false);
		}
		levelButton = Obj("Level1", selection.LevelSelect);
		Obj("Label", levelButton).AddComponent<Text>().text = "WalkThrough";
		var levels = Obj("Levels").AddComponent<Unlockedlevels>();
		levels.Locks = new[] { Obj("Lock1", levelButton), Obj("Lock2", selection.LevelSelect) };
	}

	static void WalkThroughScene()
	{
		var gameManager = Obj("GameManager").AddComponent<GameManager>();
		gameManager.levelTime = 120;
		gameManager.timerTickSound = Obj("TimerTick");
		var inGame = Obj("UI_InGame");
		dog = Obj("Dog");
		dog.tag = "Player";
		dog.AddComponent<Animation>();
		dog.AddComponent<AudioSource>();
		dog.AddComponent<CapsuleCollider>();
		var dogScript = dog.AddComponent<DogScript>();
		dogScript.gameManager = gameManager;
		dogScript.UI_inGame = inGame;
		dogScript.Meter = Obj("Meter", Obj("MeterBar", inGame)).AddComponent<Image>();
		dogScript.sniffButton = Obj("Sniff", inGame);
		dogScript.attackButton = Obj("Attack", inGame, false);
		dogScript.jumpButton = Obj("Jump", inGame);
		dogScript.poppup = Obj("Popup", null, false);
		dogScript.poppupText = dogScript.poppup.AddComponent<Text>();
		dogScript.goSound = Obj("Go").AddComponent<AudioSource>();
		dogScript.gotitSound = Obj("GotIt").AddComponent<AudioSource>();
		dogScript.arrow = Obj("Arrow", null, false);
		dogScript.arrow.AddComponent<LookAt>().target = new GameObject[2];
		var selected = Obj("SelectedDog").AddComponent<SelectedDog>();
		selected.Dogs = new[] { Obj("Model0", dog, false), Obj("Model1", dog, false) };

		thief = Obj("Thief");
		thief.tag = "TargetItem";
		thief.transform.position = new Vector3(0, 0, 6);
		Obj("Bag", thief);
		thief.AddComponent<CapsuleCollider>().enabled = false;
		thief.AddComponent<BoxCollider>();
		thief.AddComponent<Rigidbody>();
		thief.AddComponent<Animator>();
		thief.AddComponent<AudioSource>();
		var run = thief.AddComponent<EnemyRunMechAnim>();
		run.enabled = false;
		run.waypoints = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			var waypoint = Obj("Waypoint" + i);
			waypoint.tag = "Waypoint";
			waypoint.transform.position = new Vector3(10 * i + 5, 0, 20);
			waypoint.AddComponent<BoxCollider>().enabled = i == 0;
			run.waypoints[i] = waypoint.transform;
		}

		ui = Obj("UIController").AddComponent<UIController>();
		ui.gameManager = gameManager;
		ui.UI_InGame = inGame;
		ui.CurrentLevel = 1;
		ui.UI_LevelObjective = Obj("Objective");
		ui.UI_PauseButton = Obj("Pause");
		ui.cctvCamera = Obj("CctvCamera", null, false);
		ui.endCam = Obj("EndCamera", null, false);
		ui.Loading = Obj("Loading", null, false);
		successPanel = Obj("SuccessPanel", null, false);
		successPanel.AddComponent<EasyTween>();
		ui.UI_LevelCompletePanel = successPanel;
		Obj("ButtonClickSound").AddComponent<AudioSource>();
	}

	static void Main()
	{
		Host.Scenes.Add(("MainMenu", MainMenuScene));
		Host.Scenes.Add(("LevelSelection", LevelSelectionScene));
		Host.Scenes.Add(("WalkThrough", WalkThroughScene));
		Application.LoadLevel(0);
		Seconds(1);

		Say("the splash plays its animation events");
		splash.Sound1();
		splash.Sound2();
		splash.SlowVolume();
		splash.Stop();
		splash.EndAnimation();
		Seconds(1);

		Say("Play");
		menu.Play();
		Seconds(3);

		Say("the WalkThrough level button, the first dog, Next");
		selection.Click(levelButton);
		selection.SelectDog(0);
		selection.nextBtn();
		Seconds(0.1f);

		Say("OK on the hint, Sniff with the thief in reach");
		ui.HintOK();
		ui.DogSniff();
		dog.SendMessage("OnTriggerStay", thief.GetComponent<Collider>());
		Seconds(5);
		Say("popup: " + dog.GetComponent<DogScript>().poppupText.text);

		Say("Attack, and the dog touches the thief");
		ui.DogAttack();
		dog.SendMessage("OnCollisionEnter", new Collision { gameObject = thief });
		Seconds(7);
		Say("success popup shown: " + successPanel.activeSelf);
		Say("Coins " + PlayerPrefs.GetInt("Coins") + ", UnLockedLevels " + PlayerPrefs.GetInt("UnLockedLevels")
			+ ", LevelsUnlocked " + PlayerPrefs.GetInt("LevelsUnlocked"));
	}
}
