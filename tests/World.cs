// Each test starts from an empty world: the engine stand-in is reset, the static state of the
// scripts and plug-ins is set back to its start, and what the game prints is captured.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
	// The scripts' and plug-ins' static fields as they stand at launch; collections start empty again.
	static readonly (FieldInfo field, object start)[] statics = new[] { typeof(AppController), typeof(Host) }
		.SelectMany(a => a.Assembly.GetTypes())
		.Where(t => t.Namespace != "UnityEngine" && t.Namespace != "UnityEngine.UI" && !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToArray();
	readonly StringWriter output = new StringWriter();
	protected UIController ui;
	protected DogScript dog;
	protected GameManager manager;

	protected World()
	{
		Host.Reset();
		foreach (var (field, start) in statics)
			field.SetValue(null, start is IEnumerable && !(start is string) ? Activator.CreateInstance(field.FieldType) : start);
		Console.SetOut(output);
	}

	protected string[] Printed(string start) { return output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray(); }

	protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static void Shown(params GameObject[] objects) { Xunit.Assert.All(objects, o => Xunit.Assert.True(o.activeSelf, o.name)); }
	protected static void Hidden(params GameObject[] objects) { Xunit.Assert.All(objects, o => Xunit.Assert.False(o.activeSelf, o.name)); }

	protected static T Add<T>(string name) where T : Component, new() { return Obj(name).AddComponent<T>(); }

	protected static GameObject Tagged(string name, string tag, Vector3 position = default(Vector3))
	{
		var go = Obj(name);
		go.tag = tag;
		go.transform.position = position;
		go.AddComponent<BoxCollider>();
		return go;
	}

	protected static void Seconds(float seconds) { Host.Step((int)(seconds / Host.FrameTime) + 1); }

	// Loads scene index of a ten-scene build list under the given name; objects made after it belong to it.
	protected static void Level(int index, string name = "")
	{
		while (Host.Scenes.Count < 10) Host.Scenes.Add(("Scene" + Host.Scenes.Count, null));
		Host.Scenes[index] = (name, null);
		Application.LoadLevel(index);
		Host.Step();
	}

	protected static GameObject Panel(string name) { var go = Obj(name, null, false); go.AddComponent<EasyTween>(); return go; }

	// A level as its scene lays it out: the dog, the in-game UI, the UIController and the GameManager.
	protected void LevelScene(int index = 2, string name = "WalkThrough")
	{
		Level(index, name);
		Obj("UnityAds").AddComponent<UnityAdsSample>();
		Obj("ButtonClickSound").AddComponent<AudioSource>();
		manager = Add<GameManager>("GameManager");
		manager.levelTime = 100;
		manager.timerTickSound = Obj("TimerTick");
		var inGame = Obj("UI_InGame");
		var d = Obj("Dog");
		d.tag = "Player";
		d.AddComponent<Animation>();
		d.AddComponent<AudioSource>();
		d.AddComponent<CapsuleCollider>();
		dog = d.AddComponent<DogScript>();
		dog.gameManager = manager;
		dog.UI_inGame = inGame;
		dog.Meter = Obj("Meter", Obj("MeterBar", inGame)).AddComponent<Image>();
		dog.arrow = Obj("Arrow", null, false);
		dog.arrow.AddComponent<LookAt>().target = new GameObject[2];
		dog.poppup = Obj("Popup", null, false);
		dog.poppupText = dog.poppup.AddComponent<Text>();
		dog.sniffButton = Obj("Sniff", inGame);
		dog.attackButton = Obj("Attack", inGame, false);
		dog.jumpButton = Obj("Jump", inGame);
		dog.DogBaG = Obj("DogBag", d, false);
		dog.goSound = Add<AudioSource>("Go");
		dog.gotitSound = Add<AudioSource>("GotIt");
		dog.gudjobSound = Add<AudioSource>("GoodJob");
		ui = Add<UIController>("UIController");
		ui.gameManager = manager;
		ui.UI_InGame = inGame;
		ui.CurrentLevel = 1;
		ui.UI_PauseButton = Obj("PauseButton");
		ui.UI_LevelObjective = Obj("Objective");
		ui.UI_PausePanel = Panel("PausePanel");
		ui.UI_LevelCompletePanel = Panel("SuccessPanel");
		ui.UI_LevelFailedPanel = Panel("FailedPanel");
		ui.cctvCamera = Obj("CctvCamera", null, false);
		ui.endCam = Obj("EndCamera", null, false);
		ui.Loading = Obj("Loading", null, false);
		ui.DefuseButton = Obj("DefuseButton", null, false);
		ui.DefuseText = Obj("DefuseText", null, false);
		Host.Step();
	}

	// The thief as a level lays him out: hidden among the crowd (TargetItem) until the dog sniffs him out.
	protected static GameObject Thief()
	{
		var thief = Obj("Thief");
		thief.tag = "TargetItem";
		Obj("Bag", thief);
		thief.AddComponent<CapsuleCollider>().enabled = false;
		thief.AddComponent<BoxCollider>();
		thief.AddComponent<Rigidbody>();
		thief.AddComponent<Animator>();
		thief.AddComponent<AudioSource>();
		var run = thief.AddComponent<EnemyRunMechAnim>();
		run.enabled = false;
		run.waypoints = new[] { Tagged("Waypoint0", "Waypoint", new Vector3(0, 0, 30)).transform, Tagged("Waypoint1", "Waypoint", new Vector3(30, 0, 30)).transform };
		run.waypoints[1].GetComponent<BoxCollider>().enabled = false;
		return thief;
	}
}
