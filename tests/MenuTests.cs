/*
 * Exercises the main menu and its exit popup. Menu and Popup build the named buttons, sounds and
 * hidden objects that mainpage and exit_script use. The tests trigger the handlers through
 * SendMessage or a held Escape key. They check the overlay child, the started services recorded in
 * Make.Log, and which buttons are enabled.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests() { Make.Scene(); }

	mainpage Menu()
	{
		GameObject b_anim = Make.Item("b_anim", hidden: true);
		Make.Objects(typeof(AudioSource), "bg_sound", "click");
		Make.Objects(typeof(tk2dButton), "Play", "Rate", "More");
		Make.Objects(typeof(ParticleSystem), "Gud");
		return Make.Script<mainpage>("menu", m => m.b_anim = b_anim, overlay: true);
	}

	[Fact]
	public void The_menu_comes_up_with_its_ads_music_and_a_pulsing_play_button()
	{
		mainpage menu = Menu();
		// Child 1 of the menu is the overlay that the menu must hide within 1.2 s at start and
		// show again when play is pressed.
		GameObject overlay = menu.transform.GetChild(1).gameObject;
		overlay.SetActive(true);
		Engine.Run(1.2f);
		Assert.False(overlay.activeSelf);
		Assert.True(Make.Find("bg_sound").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("Heyzap start", Make.Log);
		Assert.Contains("Chartboost cache interstitial", Make.Log);
		Assert.Contains("Heyzap video fetch", Make.Log);
		Assert.Contains("Heyzap banner show top", Make.Log);
		Assert.False(menu.b_anim.activeSelf);
		Engine.Run(0.6f);
		Make.At("Play", 2.78f, -0.94f);
		Assert.True(menu.b_anim.activeSelf);
		float low = 1f;
		// Tracks the lowest y scale of Play over sixty frames. A value below 0.91 shows that the
		// button is pulsing and not standing still.
		for (int frame = 0; frame < 60; frame++, Engine.Frame()) low = System.Math.Min(low, Make.Find("Play").transform.localScale.y);
		Assert.True(low < 0.91f && Make.Find("Play").GetComponent<iTween>() != null);
	}

	[Fact]
	public void Play_shows_the_loading_bar_which_loads_scene1()
	{
		mainpage menu = Menu();
		Engine.Frame();
		menu.gameObject.SendMessage("play_buton");
		Assert.True(Make.Find("click").GetComponent<AudioSource>().isPlaying);
		// The overlay is still hidden 0.4 s after the click and shown by 0.6 s. scene1 then loads
		// within two more seconds.
		Engine.Run(0.4f);
		Assert.False(menu.transform.GetChild(1).gameObject.activeSelf);
		Engine.Run(0.2f);
		Assert.True(menu.transform.GetChild(1).gameObject.activeSelf);
		Make.LoadsWithin("scene1", 2f);
	}

	[Fact]
	public void Rate_and_more_open_the_menus_store_addresses()
	{
		mainpage menu = Menu();
		menu.gameObject.SendMessage("rate_buton");
		menu.gameObject.SendMessage("more_buton");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.ice.cone.maker", Make.Log);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio", Make.Log);
	}

	exit_script Popup()
	{
		Make.Objects(typeof(tk2dButton), "Play", "Rate", "More");
		GameObject popup = Make.Item("popup", hidden: true);
		return Make.Script<exit_script>("exit", e => e.popup = popup);
	}

	/// <summary>
	/// Returns true only when all three menu buttons share the given enabled state, and false at
	/// the first one that differs.
	/// </summary>
	static bool Buttons(bool enabled)
	{
		foreach (string name in new[] { "Play", "Rate", "More" })
		{
			if (Make.Find(name).GetComponent<tk2dButton>().enabled != enabled) return false;
		}
		return true;
	}

	[Fact]
	public void Escape_shows_the_popup_and_its_third_button_closes_it()
	{
		exit_script exit = Popup();
		Engine.Frame();
		Assert.False(exit.popup.activeSelf);
		// Escape is held for exactly one frame, which is enough for the popup to open and for the
		// menu buttons to be disabled.
		Engine.Key(KeyCode.Escape, true);
		Engine.Frame();
		Engine.Key(KeyCode.Escape, false);
		Assert.True(exit.popup.activeSelf);
		Assert.True(Buttons(false));
		exit.gameObject.SendMessage("exit_btns", 3);
		Engine.Frame();
		Assert.False(exit.popup.activeSelf);
		Assert.True(Buttons(true));
	}

	[Fact]
	public void The_popups_other_buttons_rate_quit_and_more_and_any_other_value_does_nothing()
	{
		exit_script exit = Popup();
		exit.popup.SetActive(true);
		// Value 5 matches no popup button, so the popup stays open and nothing is logged. Buttons
		// 1, 2 and 4 then open the store page, quit and open the developer page, while the popup
		// stays open.
		exit.gameObject.SendMessage("exit_btns", 5);
		Assert.True(exit.popup.activeSelf);
		Assert.Equal("", Make.Log);
		exit.gameObject.SendMessage("exit_btns", 1);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.taldatec.ice.cone.maker", Make.Log);
		exit.gameObject.SendMessage("exit_btns", 2);
		Assert.Contains("Quit", Make.Log);
		exit.gameObject.SendMessage("exit_btns", 4);
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=ZenraNix", Make.Log);
		Assert.True(exit.popup.activeSelf);
	}
}
