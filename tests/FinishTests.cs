/*
 * Walks the finishing scenes one by one: scoops of ice fill a cone, a cone is picked, a knife cuts
 * a shape, syrup and toppings go on, and the finish returns to the main scene. Each helper builds
 * the named objects a scene script looks up, then attaches that script with its fields wired in.
 * Each test drives the script through Engine frames, drags, taps and SendMessage calls on its
 * button handlers. It checks the result through GameManager.Instance fields, positions given to
 * Make.At, and which level loads.
 */
using UnityEngine;
using Xunit;

public class FinishTests
{
	/// <summary>
	/// Every test starts from a fresh scene that holds the shared sounds, particles, hand hint and
	/// next button the scene scripts expect to find by name.
	/// </summary>
	public FinishTests()
	{
		Make.Scene();
		Make.Objects(typeof(AudioSource), "click", "scmp", "cmp", "click_s");
		Make.Objects(typeof(ParticleSystem), "Spiral_02.1.3 Portal", "Gud", "snow_prt");
		Make.Objects(null, "hand", "next");
	}

	/// <summary>
	/// Reads only the alpha of a named object's SpriteRenderer, which is how fades are checked
	/// below.
	/// </summary>
	static float Alpha(string name) { return Make.Find(name).GetComponent<SpriteRenderer>().color.a; }

	/// <summary>
	/// Only the first spoon starts visible, and the unused index 0 lets spoon i and ice i share the
	/// same number. The cone layer starts at a y scale of 0, so each scoop's growth can be measured
	/// from zero.
	/// </summary>
	scene5 Scoops()
	{
		GameObject[] spn = new GameObject[4], ice = new GameObject[4];
		for (int i = 1; i <= 3; i++)
		{
			spn[i] = Make.Draggable("spoon" + i, hidden: i > 1);
			ice[i] = Make.Item("ice" + i, hidden: true, parts: typeof(SpriteRenderer));
		}
		Make.Objects(typeof(AudioSource), "p_sugar");
		Make.Objects(typeof(ParticleSystem), "p_1", "p_2", "p_3");
		Make.Item("cone_lyr").transform.localScale = new Vector3(0.9f, 0f, 1f);
		return Make.Script<scene5>("main_obj", c =>
		{
			c.spn1 = spn[1]; c.spn2 = spn[2]; c.spn3 = spn[3];
			c.ice1 = ice[1]; c.ice2 = ice[2]; c.ice3 = ice[3];
		}, overlay: true);
	}

	[Fact]
	public void Three_spoons_of_ice_fill_the_cone_and_next_loads_scene6()
	{
		scene5 scene = Scoops();
		Transform cone = Make.Find("cone_lyr").transform;
		Engine.Run(1f);
		Assert.True(GameManager.Instance.sp_bol1 && Make.On("spoon1"));
		// The first drop only works once sp_bol1 is set, which the assertion above confirms after
		// one second.
		Engine.Drag(scene.spn1, new Vector3(1f, 1.5f));
		Make.At(scene.spn1, 2.04f, 1.62f);
		Engine.Run(4.5f);
		Assert.True(scene.ice1.activeSelf && Make.On("spoon1"));
		Assert.Equal("spon_tag", scene.spn1.tag);
		Engine.Drag(scene.spn1, new Vector3(1f, 1.5f));
		Engine.Run(7.5f);
		// Each scoop adds 0.2 to the cone's y scale, so after one, two and three scoops it reads
		// 0.2, 0.4 and 0.6.
		Assert.Equal(0.2f, cone.localScale.y, 3);
		Assert.True(scene.ice2.activeSelf && Make.On("spoon2"));
		Engine.Drag(scene.spn2, new Vector3(1f, 1.5f));
		Engine.Run(7.5f);
		Assert.Equal(0.4f, cone.localScale.y, 3);
		Assert.True(scene.ice3.activeSelf && Make.On("spoon3"));
		Engine.Drag(scene.spn3, new Vector3(1f, 1.5f));
		Engine.Run(5.5f);
		Assert.Equal(0.6f, cone.localScale.y, 3);
		Make.At(scene.spn3, 6f, 0.86f);
		Make.At("next", 3.95f, -1.55f);
		Make.Leaves(scene, "scene6");
	}

	[Fact]
	public void Spoon1_goes_back_before_sp_bol1_is_set()
	{
		scene5 scene = Scoops();
		Engine.Run(1f);
		// Clearing sp_bol1 makes the drop fail, so the spoon returns to its start and the hand
		// hint shows. The first ice scoop then never appears.
		GameManager.Instance.sp_bol1 = false;
		Engine.Drag(scene.spn1, new Vector3(1f, 1.5f));
		Make.At(scene.spn1, 3.72f, -1.39f);
		Make.At("hand", 4.22f, -0.54f);
		Engine.Run(5f);
		Assert.False(scene.ice1.activeSelf);
	}

	[Fact]
	public void Choosing_a_cone_stores_it_and_loads_scene7()
	{
		GameObject[] cone = new GameObject[5];
		// Five buttons are used so that the chosen one (index 2) can be told apart from a
		// neighbour that must stay enabled.
		for (int i = 0; i < cone.Length; i++) cone[i] = Make.Button("cone" + i).gameObject;
		scene6 scene = Make.Script<scene6>("scene6", c => c.cone = cone);
		Engine.Frame();
		scene.gameObject.SendMessage("cone_slct_work", 2);
		Assert.Equal(2, GameManager.Instance.slct_cone);
		Assert.False(cone[2].GetComponent<tk2dButton>().enabled);
		Assert.True(cone[1].GetComponent<tk2dButton>().enabled);
		Make.LoadsWithin("scene7", 1.5f);
	}

	/// <summary>
	/// Builds the three cut overlays c1 to c3 and a knife tagged "knife_tag" that carries
	/// coliderscript, which the cut tests depend on.
	/// </summary>
	static GameObject Knife()
	{
		for (int i = 1; i <= 3; i++) Make.Item("c" + i, parts: typeof(SpriteRenderer));
		Make.Objects(typeof(AudioSource), "cut_snd");
		GameObject knife = Make.Draggable("knife", tag: "knife_tag");
		knife.AddComponent<coliderscript>();
		return knife;
	}

	[Fact]
	public void The_knife_cuts_the_shape_clear_and_next_loads_scene8()
	{
		// With slct_cone set to 2, scene7 is expected to show only cone c[2] of the hidden set.
		GameManager.Instance.slct_cone = 2;
		GameObject[] c = Make.Hidden("cone");
		GameObject knife = Knife(), shape = Make.Item("shape", tag: "s_shape", parts: typeof(BoxCollider));
		Make.Item("line", parts: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		scene7 scene = Make.Script<scene7>("scene7", s => { s.c1 = c[1]; s.c2 = c[2]; s.c3 = c[3]; s.c4 = c[4]; }, overlay: true);
		Assert.True(c[2].activeSelf && !c[1].activeSelf);
		Engine.Run(0.6f);
		Assert.True(Make.On("knife"));
		// Each pass touches the shape, then runs 0.25 s, so twenty cuts take five seconds. The
		// collider is checked before every touch, which shows the shape keeps taking cuts until
		// the twentieth.
		for (int cut = 1; cut <= 20; cut++, Engine.Run(0.25f))
		{
			Assert.True(shape.GetComponent<BoxCollider>().enabled);
			Engine.Touch(knife, shape);
		}
		Assert.True(Alpha("c1") <= 0f && Alpha("c2") <= 0f && Alpha("c3") <= 0f);
		Assert.False(shape.GetComponent<BoxCollider>().enabled);
		Engine.Run(3.5f);
		Make.At(knife, 8f, -1.28f);
		Make.At("next", 3.54f, -1.55f);
		Make.Leaves(scene, "scene8");
	}

	[Fact]
	public void A_meeting_with_anything_but_the_shape_cuts_nothing()
	{
		GameObject knife = Knife(), other = Make.Item("other", parts: typeof(BoxCollider));
		// The collider is enabled by hand so that the touch really happens. Because "other" lacks
		// the "s_shape" tag, c1 must keep its full alpha of 1.
		knife.GetComponent<BoxCollider>().enabled = true;
		Engine.Touch(knife, other);
		Engine.Run(0.5f);
		Assert.Equal(1f, Alpha("c1"));
	}

	/// <summary>
	/// Sets cone 1 as chosen. It builds five toppings, four buttons, and four bottles tagged
	/// "botl_tag" with their colliders off, plus syrup layers s1 to s4 that start fully
	/// transparent.
	/// </summary>
	scene8 Syrup()
	{
		GameManager.Instance.slct_cone = 1;
		GameObject[] shp = Make.Hidden("cone"), frts = new GameObject[5];
		for (int i = 0; i < frts.Length; i++) frts[i] = Make.Item("fruit" + i);
		Make.Objects(null, "grid", "d_grid", "cup");
		Make.Objects(typeof(ParticleSystem), "g_prt", "green", "purple", "blue", "brown", "frt_p");
		Make.Objects(typeof(AudioSource), "splash_snd");
		for (int b = 1; b <= 4; b++)
		{
			Make.Button("btn" + b);
			Make.Item("bottle" + b, tag: "botl_tag", parts: typeof(Drag)).GetComponent<BoxCollider>().enabled = false;
			Make.Item("s" + b, parts: typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		}
		Make.Objects(typeof(SpriteRenderer), "shape");
		return Make.Script<scene8>("object", c => { c.shp1 = shp[1]; c.shp2 = shp[2]; c.shp3 = shp[3]; c.shp4 = shp[4]; c.frts = frts; });
	}

	[Fact]
	public void A_chosen_bottle_pours_its_syrup_on_the_cone_then_the_topping_grid_comes_in()
	{
		scene8 scene = Syrup();
		Assert.True(scene.shp1.activeSelf && !scene.shp2.activeSelf);
		Engine.Run(2f);
		Make.At("grid", -4.09f, -0.42f);
		// Choosing button 3 stores 3 in slct_btl. After two seconds only that button is disabled,
		// and the grid has moved off to x -6.
		scene.gameObject.SendMessage("butons_work", 3);
		Assert.Equal(3, GameManager.Instance.slct_btl);
		Engine.Run(2f);
		Assert.False(Make.Find("btn3").GetComponent<tk2dButton>().enabled);
		Assert.True(Make.Find("btn2").GetComponent<tk2dButton>().enabled);
		Make.At("grid", -6f, -0.42f);
		Make.At("bottle3", 3.81f, -0.76f);
		Engine.Drag(Make.Find("bottle3"), new Vector3(0f, -1f));
		Make.At("bottle3", 1.11f, -0.62f);
		Engine.Run(1.2f);
		// Dropping bottle 3 near the cone tilts it to 40 degrees and sets btl_bol while it pours.
		Assert.Equal(40f, Make.Find("bottle3").transform.eulerAngles.z, 3);
		Assert.True(GameManager.Instance.btl_bol);
		Engine.Run(12f);
		// After the pour, only the chosen syrup layer s3 is opaque, the plain shape has faded to
		// 0, and s1 is still untouched at 0.
		Assert.True(Alpha("s3") >= 1f && Alpha("shape") <= 0f && Alpha("s1") == 0f);
		Assert.False(GameManager.Instance.btl_bol);
		Engine.Run(2f);
		Make.At("bottle3", 6f, -0.62f);
		Make.At("d_grid", -4.09f, -0.42f);
	}

	[Fact]
	public void Taps_in_the_cone_area_place_the_chosen_topping_and_topping_4_brings_next()
	{
		scene8 scene = Syrup();
		Engine.Frame();
		// A tap before any topping is chosen places nothing.
		Engine.Tap(new Vector3(0f, -1f));
		Assert.Null(Make.Find("fruit0(Clone)"));
		scene.gameObject.SendMessage("dry_fruit_buton", 2);
		Engine.Run(0.4f);
		// Taps at x 1.38 and at y -2.6 land outside the cone area, so topping 2 appears only for
		// the tap at (0.5, -1). It is placed exactly there and parented to the cup.
		Engine.Tap(new Vector3(1.38f, -1f));
		Engine.Tap(new Vector3(0f, -2.6f));
		Assert.Null(Make.Find("fruit2(Clone)"));
		Engine.Tap(new Vector3(0.5f, -1f));
		GameObject placed = Make.Find("fruit2(Clone)");
		Make.At(placed, 0.5f, -1f);
		Assert.Same(Make.Find("cup").transform, placed.transform.parent);
		Assert.InRange(placed.transform.eulerAngles.z, 0f, 360f);
		// The next button stays at the origin until topping 4 is placed, and only then moves in.
		Make.At("next", 0f, 0f);
		scene.gameObject.SendMessage("dry_fruit_buton", 4);
		Engine.Run(0.4f);
		Engine.Tap(new Vector3(-1f, -2f));
		Assert.NotNull(Make.Find("fruit4(Clone)"));
		Engine.Run(1f);
		Make.At("next", 4.01f, -0.8f);
		scene.gameObject.SendMessage("next_buton");
		Make.LoadsWithin("scene9", 1f);
	}

	[Fact]
	public void The_finish_lands_the_cup_then_next_goes_back_to_the_main_scene()
	{
		Make.Objects(null, "cup");
		Make.Objects(typeof(ParticleSystem), "Hit_01", "Hit_02", "Hit_03", "Hit_04", "Hit_05", "Hit_06");
		Make.Objects(typeof(AudioSource), "bg_sound");
		// The cup lands within 3.5 s. Pressing next then destroys the cup and the music object
		// before "mainscene" loads.
		scene9 scene = Make.Script<scene9>("scene9", overlay: true);
		Engine.Run(3.5f);
		Make.At("cup", 0.13f, -2.91f);
		Make.At("next", 4.11f, -2.11f);
		scene.gameObject.SendMessage("next_buton");
		Engine.Frame();
		Assert.Null(Make.Find("cup"));
		Assert.Null(Make.Find("bg_sound"));
		Make.Leaves(scene, "mainscene");
		// The log must hold no "video show" entry, so finishing never asks for a video.
		Assert.DoesNotContain("video show", Make.Log);
	}
}
