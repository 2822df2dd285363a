/*
 * Loading the splash raises runCounter from 1 to 2 and sets rateAppCounter to 1. MainMenu loads
 * after 3 seconds, not at 2.9.
 */
using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
	[Fact]
	public void SplashCountsALaunchAndOpensTheMenuAfterThreeSeconds()
	{
		PlayerPrefs.SetInt("runCounter", 1);

		Engine.LoadLevel("SplashScreen");
		Assert.Equal(2, PlayerPrefs.GetInt("runCounter"));
		Assert.Equal(1, PlayerPrefs.GetInt("rateAppCounter"));

		Engine.Run(2.9f);
		Assert.Equal("SplashScreen", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
