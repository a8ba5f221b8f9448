using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine holds one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the objects that the scripts find by name or take in their fields.</summary>
static class Make
{
	static StringWriter caught;

	/// <summary>What the scripts and stand-ins printed since the scene was made.</summary>
	public static string Log { get { return caught.ToString(); } }

	/// <summary>A new empty scene with its camera, GameManager as at the game's start, and the console caught.</summary>
	public static void Scene()
	{
		Engine.Reset();
		GameManager.Instance = new GameManager();
		new GameObject("Main Camera", typeof(Camera));
		caught = new StringWriter();
		Console.SetOut(caught);
	}

	/// <summary>One object for each name, each carrying a component of that type where one is given.</summary>
	public static void Objects(Type part, params string[] names)
	{
		foreach (string name in names) new GameObject(name, part == null ? new Type[0] : new[] { part });
	}

	/// <summary>An object with those components, hidden where asked, and tagged.</summary>
	public static GameObject Item(string name, bool hidden = false, string tag = "Untagged", params Type[] parts)
	{
		GameObject go = new GameObject(name, parts);
		go.tag = tag;
		go.SetActive(!hidden);
		return go;
	}

	/// <summary>An item that a Drag may take later: its collider starts off, as in the scenes.</summary>
	public static GameObject Draggable(string name, bool hidden = false, string tag = "Untagged")
	{
		GameObject go = Item(name, hidden, tag, typeof(BoxCollider), typeof(SpriteRenderer));
		go.GetComponent<BoxCollider>().enabled = false;
		return go;
	}

	/// <summary>
	/// The scene's script on its holder, with the loading overlay as child 1 where asked; its
	/// fields are set before it wakes, as a scene load does.
	/// </summary>
	public static T Script<T>(string name, Action<T> fields = null, bool overlay = false) where T : MonoBehaviour
	{
		GameObject holder = new GameObject(name);
		if (overlay) Program.Overlay(holder);
		holder.SetActive(false);
		T script = holder.AddComponent<T>();
		if (fields != null) fields(script);
		holder.SetActive(true);
		return script;
	}

	/// <summary>Hidden items name1 to name4, at indexes 1 to 4, as the scenes choose among them.</summary>
	public static GameObject[] Hidden(string name, string tag = "Untagged")
	{
		GameObject[] items = new GameObject[5];
		for (int i = 1; i <= 4; i++) items[i] = Draggable(name + i, hidden: true, tag: tag);
		return items;
	}

	public static tk2dButton Button(string name, bool enabled = true)
	{
		tk2dButton button = Item(name, parts: typeof(tk2dButton)).GetComponent<tk2dButton>();
		button.enabled = enabled;
		return button;
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static void At(string name, float x, float y) { At(GameObject.Find(name), x, y); }

	public static void At(GameObject go, float x, float y)
	{
		Vector3 p = go.transform.position;
		Assert.True(Math.Abs(p.x - x) < 0.01f && Math.Abs(p.y - y) < 0.01f, go.name + " is at " + p);
	}

	public static bool On(string name) { return GameObject.Find(name).GetComponent<BoxCollider>().enabled; }

	/// <summary>next_buton shows an ad, then the loading overlay, whose full bar loads the level.</summary>
	public static void Leaves(MonoBehaviour scene, string level)
	{
		GameObject overlay = scene.transform.GetChild(1).gameObject;
		scene.gameObject.SendMessage("next_buton");
		for (int frame = 0; frame < 60 && !overlay.activeSelf; frame++) Engine.Frame();
		Assert.True(overlay.activeSelf);
		Assert.Contains("Heyzap interstitial show", Log);
		LoadsWithin(level, 1.5f);
	}

	/// <summary>Runs until that level is loaded, for at most the seconds given.</summary>
	public static void LoadsWithin(string level, float seconds)
	{
		for (int frame = 0; frame < seconds * 30 && Application.loadedLevelName != level; frame++) Engine.Frame();
		Assert.Equal(level, Application.loadedLevelName);
	}
}
