// Each test starts from an empty world: the engine stand-in is reset, the static state of the
// scripts and plug-ins is set back to its start, and what the game prints is captured.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Scenes;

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
	protected GameObject thief;

	protected World()
	{
		Host.Reset();
		foreach (var (field, start) in statics)
			field.SetValue(null, start is IEnumerable && !(start is string) ? Activator.CreateInstance(field.FieldType) : start);
		Console.SetOut(output);
	}

	protected string[] Printed(string start) { return output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(start)).ToArray(); }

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

	// Loads scene index of a ten-scene build list under the given name and layout; objects made after
	// it belong to it.
	protected static void Level(int index, string name = "", Action layout = null)
	{
		while (Host.Scenes.Count < 10) Host.Scenes.Add(("Scene" + Host.Scenes.Count, null));
		Host.Scenes[index] = (name, layout);
		Application.LoadLevel(index);
		Host.Step();
	}

	// Loads a level as its scene lays it out, with the UnityAds object that the menu keeps across loads.
	protected void LevelScene(int index = 2, string name = "WalkThrough")
	{
		Level(index, name, Scenes.LevelScene);
		Obj("UnityAds").AddComponent<UnityAdsSample>();
		ui = UnityEngine.Object.FindObjectOfType<UIController>();
		dog = UnityEngine.Object.FindObjectOfType<DogScript>();
		manager = ui.gameManager;
		thief = GameObject.Find("Thief");
		Host.Step();
	}
}
