/*
 * Drives the splash frame by frame and checks that its bar's fill never drops, reaches at least 1
 * within sixty frames, and ends with "mainscene" loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
	[Fact]
	public void The_splash_fills_its_bar_then_loads_the_main_scene()
	{
		Make.Scene();
		Program.Splash();
		Engine.Frame();
		Image bar = Make.Find("bar").GetComponent<Image>();
		float fill = 0f;
		for (int frame = 0; frame < 60 && Application.loadedLevelName == ""; frame++)
		{
			Assert.True(bar.fillAmount >= fill);
			fill = bar.fillAmount;
			Engine.Frame();
		}
		Assert.True(fill >= 1f);
		Assert.Equal("mainscene", Application.loadedLevelName);
	}
}
