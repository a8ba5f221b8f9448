// The start: does the host's part for the game's first scene, the splash. It builds the scene,
// runs frames on the stand-in engine, prints the loading bar's fill as it grows and the level that
// gets loaded, and exits 0 once mainscene is loaded.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Gives the owner its two children: a backdrop, then the loading overlay, inactive, holding
	/// "bar" with its Image and the loading script.
	/// </summary>
	public static void Overlay(GameObject owner)
	{
		new GameObject("backdrop").transform.parent = owner.transform;
		GameObject overlay = new GameObject("loading_overlay");
		overlay.transform.parent = owner.transform;
		overlay.SetActive(false);
		GameObject bar = new GameObject("bar", typeof(Image), typeof(loading));
		bar.transform.parent = overlay.transform;
		bar.GetComponent<Image>().fillAmount = 0f;
	}

	/// <summary>The splash scene: an object carrying splashscript over its loading overlay.</summary>
	public static GameObject Splash()
	{
		GameObject splash = new GameObject("splash");
		Overlay(splash);
		splash.AddComponent<splashscript>();
		return splash;
	}

	static int Main()
	{
		Engine.Reset();
		Splash();
		for (int frame = 0; frame < 300 && Application.loadedLevelName != "mainscene"; frame++)
		{
			Engine.Frame();
			GameObject bar = GameObject.Find("bar");
			if (bar != null) Console.WriteLine("loading bar: {0:F2}", bar.GetComponent<Image>().fillAmount);
		}
		Console.WriteLine("level loaded: " + Application.loadedLevelName);
		return Application.loadedLevelName == "mainscene" ? 0 : 1;
	}
}
