/*
 * Checks the menu buttons through pointer presses. The play button loads its scene on release,
 * shrinks while held and is restored when the press slides off. A blocker in front takes the tap.
 * Back loads its scene and asks for an ad only from the decorate scenes. More games and demo open
 * their addresses only on a real tap, and demo wobbles while idle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class menuButtonTests
{
	/// <summary>
	/// A play button at the origin in menuScene, aimed at levelScene, after one frame.
	/// </summary>
	static playButtonClass playButton()
	{
		play.newScene("menuScene");
		playButtonClass button = play.button<playButtonClass>(Vector3.zero);
		button.nextSceneName = "levelScene";
		play.frames(1);
		return button;
	}

	[Fact]
	public void tapOnPlayLoadsItsNextScene()
	{
		playButton();
		// Pressing alone loads nothing; the load comes on release.
		play.pointer(Vector3.zero, true);
		Assert.Equal("menuScene", SceneManager.GetActiveScene().name);
		play.pointer(Vector3.zero, false);
		Assert.Equal("levelScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void slidingOffPlayRestoresItAndLoadsNothing()
	{
		playButtonClass button = playButton();
		play.pointer(Vector3.zero, true);
		// While held, the button is at 0.8 scale. Sliding off and releasing restores scale 1 and
		// white, and loads nothing.
		Assert.Equal(0.8f, button.transform.localScale.x, 3);
		play.pointer(new Vector3(3f, 0f, 0f), true);
		play.pointer(new Vector3(3f, 0f, 0f), false);
		Assert.Equal(Vector3.one, button.transform.localScale);
		Assert.Equal(new Color(1f, 1f, 1f), button.GetComponent<Renderer>().material.color);
		Assert.Equal("menuScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void blockerInFrontOfPlayTakesTheTap()
	{
		playButton();
		// The blocker sits at z -1, in front of the button, and covers it.
		play.sprite("blocker", new Vector3(0f, 0f, -1f), 4f, 4f, collider: true).AddComponent<blockTouchClass>();
		play.tap(Vector3.zero);
		play.frames(1);
		Assert.Equal("menuScene", SceneManager.GetActiveScene().name);
	}

	/// <summary>
	/// Only the two decorate scenes request a full-screen ad on back.
	/// </summary>
	[Theory]
	[InlineData("chocolateDecorateScene", 1)]
	[InlineData("gumDecorateScene", 1)]
	[InlineData("kitchenScene", 0)]
	public void backLoadsItsSceneAndAsksForAnAdFromTheDecorateScenes(string tappedIn, int ads)
	{
		play.newScene(tappedIn);
		play.button<backButtonClass>(Vector3.zero).backScene = "menuScene";
		play.tap(Vector3.zero);
		Assert.Equal("menuScene", SceneManager.GetActiveScene().name);
		Assert.Equal(ads, fullScreenAd.requested);
	}

	[Fact]
	public void moreGamesOpensTheMarketOnTapOnly()
	{
		play.newScene();
		play.button<moregamesButtonClass>(Vector3.zero);
		// A press that slides off opens nothing, so LastOpenedURL stays null until a real tap.
		play.pointer(Vector3.zero, true);
		play.pointer(new Vector3(3f, 0f, 0f), true);
		play.pointer(new Vector3(3f, 0f, 0f), false);
		Assert.Null(Host.LastOpenedURL);
		play.tap(Vector3.zero);
		Assert.Equal(globalScript.moreGamesMarketURL, Host.LastOpenedURL);
	}

	[Fact]
	public void demoWobblesWhileIdleAndOpensTheDemoOnTap()
	{
		play.newScene();
		demoButtonClass demo = play.button<demoButtonClass>(Vector3.zero);
		// After two frames the idle wobble changes both scale and z angle from frame to frame.
		// While pressed, the scale holds still.
		play.frames(2);
		Vector3 scale = demo.transform.localScale;
		float angle = demo.transform.localEulerAngles.z;
		play.frames(1);
		Assert.NotEqual(scale, demo.transform.localScale);
		Assert.NotEqual(angle, demo.transform.localEulerAngles.z);
		play.pointer(Vector3.zero, true);
		scale = demo.transform.localScale;
		play.pointer(Vector3.zero, true);
		Assert.Equal(scale, demo.transform.localScale);
		play.pointer(Vector3.zero, false);
		Assert.Equal(globalScript.demoButtonURL, Host.LastOpenedURL);
	}
}
