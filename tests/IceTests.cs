/*
 * Covers the first four scenes: picking a mould, filling it with water, freezing it, and feeding
 * pieces into the machine. Each test builds the named objects a scene script finds, wires that
 * script's fields through Make.Script, and drives it with Engine timing and input. It then checks
 * GameManager.Instance state, object positions and the level that loads. GameManager fields such
 * as slct_itm are set before the script is made, because the script reads them to decide which
 * variant to show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IceTests
{
	/// <summary>
	/// Each test starts from a fresh scene holding the click sounds, portal particles, two hand
	/// hints, the next button and the background that the scripts look up by name.
	/// </summary>
	public IceTests()
	{
		Make.Scene();
		Make.Objects(typeof(AudioSource), "click", "scmp");
		Make.Objects(typeof(ParticleSystem), "Spiral_02.1.3 Portal");
		Make.Objects(null, "hand", "hand1", "next", "bg");
	}

	[Fact]
	public void Choosing_a_mould_stores_it_and_loads_scene2()
	{
		GameObject[] box = new GameObject[5];
		for (int i = 0; i < box.Length; i++) box[i] = Make.Button("box" + i).gameObject;
		Make.Objects(typeof(ParticleSystem), "Liberate_05 Fairydust");
		scene1 scene = Make.Script<scene1>("scene1", c => c.box = box);
		scene.gameObject.SendMessage("box_work", 3);
		Assert.Equal(3, GameManager.Instance.slct_itm);
		Assert.False(box[3].GetComponent<tk2dButton>().enabled);
		Assert.True(box[2].GetComponent<tk2dButton>().enabled);
		// Nothing has loaded at 0.9 s, and scene2 loads within a further 0.2 s, so the load falls
		// between 0.9 s and 1.1 s after the choice.
		Engine.Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Make.LoadsWithin("scene2", 0.2f);
	}

	scene2 Water()
	{
		// Mould 3 is chosen, so only s[3] of the hidden moulds should show. The five water strips
		// start at a y scale of 0 and count as empty.
		GameManager.Instance.slct_itm = 3;
		GameObject[] s = Make.Hidden("mould");
		GameObject w_lyr = Make.Item("w_lyr", hidden: true);
		Make.Draggable("w_jug");
		for (int i = 1; i <= 5; i++) Make.Item("w_s" + i).transform.localScale = new Vector3(1f, 0f, 1f);
		Make.Objects(typeof(AudioSource), "filing");
		Make.Objects(typeof(ParticleSystem), "Hit_01");
		return Make.Script<scene2>("scene2_obj", c => { c.s1 = s[1]; c.s2 = s[2]; c.s3 = s[3]; c.s4 = s[4]; c.w_lyr = w_lyr; });
	}

	[Fact]
	public void The_jug_dropped_on_the_mould_fills_it_and_next_loads_scene3()
	{
		scene2 scene = Water();
		Assert.True(scene.s3.activeSelf);
		Assert.False(scene.s1.activeSelf || scene.s2.activeSelf || scene.s4.activeSelf);
		Engine.Run(2.6f);
		Assert.True(Make.On("w_jug"));
		Make.At("w_jug", 3f, -1.41f);
		bool up = false;
		// Listening to ActionUpEvent shows that the drop fires Drag's release event. The cursor
		// must be visible again afterwards.
		Make.Find("w_jug").GetComponent<Drag>().ActionUpEvent += () => up = true;
		Engine.Drag(Make.Find("w_jug"), new Vector3(1f, 0f));
		Make.At("w_jug", 1.19f, -0.64f);
		Assert.True(up && Cursor.visible);
		// The fill takes up to 31 seconds, after which all five strips reach a y scale of 1.
		Engine.Run(31f);
		for (int i = 1; i <= 5; i++) Assert.Equal(1f, Make.Find("w_s" + i).transform.localScale.y, 3);
		Make.At("next", 3.67f, -1.58f);
		scene.gameObject.SendMessage("next_buton");
		Make.LoadsWithin("scene3", 1.3f);
	}

	[Fact]
	public void A_drop_outside_the_zone_or_on_its_edge_goes_back_and_an_item_without_its_collider_stays()
	{
		Water();
		// At 2.45 s the jug is not yet shown, unlike at 2.6 s, but it already carries Drag. A drag
		// at this point still ends back at the start position.
		Engine.Run(2.45f);
		GameObject jug = Make.Find("w_jug");
		Assert.True(jug.GetComponent<Drag>() != null && !Make.On("w_jug"));
		Engine.Drag(jug, new Vector3(1f, 0f));
		Make.At(jug, 3f, -1.41f);
		Engine.Run(0.2f);
		// A drop far left of the zone and two drops near its edge, at small offsets, must all send
		// the jug back to its start.
		Engine.Drag(jug, new Vector3(-2f, 0f));
		Make.At(jug, 3f, -1.41f);
		Make.At("hand", 2.96f, 0f);
		Engine.Drag(jug, new Vector3(0.33f, 0f));
		Engine.Drag(jug, new Vector3(1f, 0.48f));
		Make.At(jug, 3f, -1.41f);
		Assert.NotNull(jug.GetComponent<Drag>());
	}

	[Fact]
	public void The_mould_freezes_for_ten_seconds_and_its_frozen_shape_goes_to_the_table()
	{
		GameManager.Instance.slct_itm = 2;
		// Liquid shapes carry "shape_tag" and frozen shapes carry "snow_s". Mould 2 decides which
		// one of each is used.
		GameObject[] shp = Make.Hidden("shp", "shape_tag"), s = Make.Hidden("frozen", "snow_s");
		tk2dButton front = Make.Button("front", false), off = Make.Button("of", false);
		GameObject on = Make.Item("on", hidden: true);
		Text txt = Make.Item("txt", parts: typeof(Text)).GetComponent<Text>();
		Make.Objects(typeof(AudioSource), "ticker");
		Make.Objects(typeof(ParticleSystem), "snow_prt");
		scene3 scene = Make.Script<scene3>("scene3", c =>
		{
			c.shp1 = shp[1]; c.shp2 = shp[2]; c.shp3 = shp[3]; c.shp4 = shp[4];
			c.s1 = s[1]; c.s2 = s[2]; c.s3 = s[3]; c.s4 = s[4];
			c.off = off.gameObject; c.on = on; c.txt = txt;
		}, overlay: true);
		Assert.True(shp[2].activeSelf && !shp[1].activeSelf);
		Engine.Run(1.7f);
		Make.At(shp[2], -3.04f, -1.51f);
		Assert.True(front.enabled);
		scene.gameObject.SendMessage("frezer_buton");
		Assert.False(front.enabled);
		Engine.Run(2.5f);
		// Pressing the freezer button disables it, and within 2.5 s the front door is scaled to
		// 0.1 on x.
		Assert.Equal(0.1f, front.transform.localScale.x, 3);
		Engine.Drag(shp[2], new Vector3(1.5f, 0f));
		Make.At(shp[2], 1.77f, -0.95f);
		Assert.True(off.enabled);
		scene.gameObject.SendMessage("button_working");
		Engine.Run(1f);
		Assert.True(on.activeSelf && !off.gameObject.activeSelf && !off.enabled);
		List<string> shown = new List<string>();
		// Records each new text value once, so the frames that show the same digit collapse into
		// one entry. This leaves the countdown order from "09" to "00".
		for (int frame = 0; frame < 330; frame++, Engine.Frame())
		{
			if (shown.Count == 0 || shown[shown.Count - 1] != txt.text) shown.Add(txt.text);
		}
		Assert.Equal(new[] { "09", "08", "07", "06", "05", "04", "03", "02", "01", "00" }, shown);
		// When the countdown ends, the frozen shape takes the place of the liquid one. Two seconds
		// later the on and off states swap back.
		Assert.True(s[2].activeSelf && !shp[2].activeSelf);
		Engine.Run(2f);
		Assert.True(off.gameObject.activeSelf && !on.activeSelf);
		Engine.Drag(s[2], new Vector3(-3f, -1f));
		Make.At(s[2], -2.95f, -1.41f);
		Engine.Run(2.6f);
		Make.At("next", 3.47f, -2.01f);
		Make.Leaves(scene, "scene4");
	}

	[Fact]
	public void Five_pieces_in_the_machine_start_it_and_its_button_makes_the_ice()
	{
		GameManager.Instance.slct_itm = 1;
		GameObject[] s = Make.Hidden("shape");
		for (int i = 1; i <= 5; i++) Make.Draggable("w_s" + i, tag: "s_piece");
		GameObject ice_lyr = Make.Item("ice_lyr"), ice_prt = Make.Item("ice_prt", parts: typeof(ParticleSystem));
		ice_lyr.transform.localScale = new Vector3(1f, 0f, 1f);
		tk2dButton m_btn = Make.Button("m_btn", false);
		Make.Objects(typeof(AudioSource), "machine_s");
		Make.Objects(typeof(ParticleSystem), "part_thrd");
		scene4 scene = Make.Script<scene4>("objct", c =>
		{
			c.s1 = s[1]; c.s2 = s[2]; c.s3 = s[3]; c.s4 = s[4];
			c.ice_lyr = ice_lyr; c.m_btn = m_btn.gameObject; c.ice_prt = ice_prt;
		});
		Assert.True(s[1].activeSelf && !s[2].activeSelf);
		Engine.Run(1.2f);
		// Dropping w_s1 a second time must not count again, so s_count stays at 4 and the machine
		// button stays disabled.
		for (int i = 1; i <= 4; i++) Engine.Drag(Make.Find("w_s" + i), new Vector3(0.5f, 1.5f));
		Engine.Drag(Make.Find("w_s1"), new Vector3(0.5f, 1.5f));
		Engine.Run(2f);
		Assert.Equal(4, GameManager.Instance.s_count);
		Assert.False(m_btn.enabled);
		GameObject last = Make.Find("w_s5");
		Engine.Drag(last, new Vector3(0.5f, 1.5f));
		Make.At(last, 0.52f, 1.63f);
		// The fifth piece is moved under the background. Once it settles, the machine button turns
		// on and starts pulsing through an iTween.
		Assert.Same(Make.Find("bg").transform, last.transform.parent);
		Engine.Run(2f);
		Make.At(last, 0.25f, 0.58f);
		Assert.True(m_btn.enabled && m_btn.gameObject.GetComponent<iTween>() != null);
		scene.gameObject.SendMessage("button_work");
		Assert.False(m_btn.enabled);
		Engine.Run(5.5f);
		// Running the machine for 5.5 s brings the ice layer from a y scale of 0 to 1.
		Assert.Equal(1f, ice_lyr.transform.localScale.y, 3);
		Make.At(s[1], 8f, -1.45f);
		Make.At("next", 3.99f, -1.44f);
		scene.gameObject.SendMessage("next_buton");
		Make.LoadsWithin("scene5", 1.5f);
	}
}
