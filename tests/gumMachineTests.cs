/*
 * Drives the gumball machine that gumMachineScene.build sets up. A coin tap turns the chosen
 * machine's lever and drops a gumball, then the button chews it and blows it.
 * globalScript.gumballState goes from null through dropping, rolling, canChew and canBlow to done.
 * machine starts a fresh scene and sets gumMachineChosen before build, then runs one frame.
 * tapAndWait taps and then waits for the named state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class gumMachineTests
{
	/// <summary>
	/// World points of the coin and of the chew/blow button in the built scene.
	/// </summary>
	static readonly Vector3 coinAt = new Vector3(-4f, -3f, 0f), buttonAt = new Vector3(4f, -3f, 0f);

	static coinClass machine(string chosen = "")
	{
		play.newScene("gumMachineScene");
		globalScript.gumMachineChosen = chosen;
		coinClass coin = gumMachineScene.build();
		play.frames(1);
		return coin;
	}

	static void tapAndWait(Vector3 at, string state)
	{
		play.tap(at);
		play.until(() => globalScript.gumballState == state);
	}

	/// <summary>
	/// An empty choice is expected to show machine 0, and machine2 to show machine 1. Only the
	/// shown machine's lever, its child 3, turns.
	/// </summary>
	[Theory]
	[InlineData("", 0)]
	[InlineData("machine2", 1)]
	public void chosenMachineIsShownAndItsLeverTurns(string chosen, int shown)
	{
		Transform strip = machine(chosen).machineSelect.transform;
		Assert.True(strip.GetChild(shown).gameObject.activeSelf);
		Assert.False(strip.GetChild(1 - shown).gameObject.activeSelf);
		tapAndWait(coinAt, "dropping");
		Assert.NotEqual(0f, strip.GetChild(shown).GetChild(3).localEulerAngles.z);
		Assert.Equal(0f, strip.GetChild(1 - shown).GetChild(3).localEulerAngles.z);
	}

	[Fact]
	public void coinTurnsTheLeverAndDropsAGumballThatRollsToTheMiddle()
	{
		coinClass coin = machine();
		Vector3 lever = coin.machineSelect.transform.GetChild(0).GetChild(3).position;
		play.tap(coinAt);
		// The flying coin is reached through the field currentCoin. It must first land exactly on
		// the lever, then shrink below half scale, then be destroyed.
		GameObject flyingCoin = play.field<GameObject>(coin, "currentCoin");
		play.until(() => flyingCoin.transform.position.Equals(lever));
		play.until(() => flyingCoin.transform.localScale.x < 0.5f);
		play.until(() => flyingCoin == null);

		// A second tap while the gumball is still on its way is expected to make no new coin and
		// to leave no focus object held.
		play.tap(coinAt);
		Assert.True(play.field<GameObject>(coin, "currentCoin") == null);
		Assert.Null(touchController.FocusObject);

		var states = new List<string>();
		// Records each state only when it differs from the last one seen, so the list shows the
		// order of states, not how many frames each lasted.
		play.until(() =>
		{
			if (states.Count == 0 || states[states.Count - 1] != globalScript.gumballState) states.Add(globalScript.gumballState);
			return globalScript.gumballState == "canChew";
		});
		Assert.Equal(new[] { null, "dropping", "rolling", "canChew" }, states);
		Transform gumball = globalScript.currentGumball.transform;
		// The gumball settles at x 0, two units below the lever, at full scale, and the chew
		// button appears.
		Assert.Equal(new Vector3(0f, lever.y - 2f, 0f), gumball.position);
		Assert.Equal(Vector3.one, gumball.localScale);
		Assert.True(coin.chewButton.activeSelf);
	}

	[Fact]
	public void chewHalvesTheGumballUntilItCanBeBlown()
	{
		coinClass coin = machine();
		tapAndWait(coinAt, "canChew");
		GameObject gumball = globalScript.currentGumball;
		gumballClass gum = gumball.GetComponent<gumballClass>();
		// The index of the gumball's sprite in gumballData picks the blown sprite expected at the
		// same index.
		int chosen = Array.IndexOf(gum.gumballData, gumball.GetComponent<SpriteRenderer>().sprite);
		play.tap(buttonAt);
		play.frames(20);
		// Twenty frames after the chew tap the gumball is at half scale. It then shrinks to 0 by
		// canBlow and takes its blown sprite.
		Assert.Equal(0.5f, gumball.transform.localScale.x);
		play.until(() => globalScript.gumballState == "canBlow");
		Assert.Equal(0f, gumball.transform.localScale.x);
		Assert.Same(gum.blowedGumballData[chosen], gumball.GetComponent<SpriteRenderer>().sprite);
		Assert.False(coin.chewButton.activeSelf);
		Assert.True(coin.chewButton.GetComponent<chewButtonClass>().blowButton.activeSelf);
	}

	[Fact]
	public void blowFinishesTheGumballAndTheCoinStartsAgainWithOneAdInAll()
	{
		coinClass coin = machine();
		GameObject blowButton = coin.chewButton.GetComponent<chewButtonClass>().blowButton;
		// Two full cycles on one machine. The ad count reads 1 after each cycle, so the second
		// gumball asks for no further ad.
		for (int cycle = 1; cycle <= 2; cycle++)
		{
			tapAndWait(coinAt, "canChew");
			GameObject gumball = globalScript.currentGumball;
			tapAndWait(buttonAt, "canBlow");
			play.frames(30);
			Assert.Equal(0f, gumball.transform.localScale.x);
			play.tap(buttonAt);
			// Blowing grows the gumball past half scale before it is destroyed and the state
			// becomes done.
			play.until(() => gumball.transform.localScale.x > 0.5f);
			play.until(() => globalScript.gumballState == "done");
			Assert.True(gumball == null);
			Assert.Null(globalScript.currentGumball);
			Assert.False(blowButton.activeSelf);
			play.frames(1);
			Assert.Equal(1, fullScreenAd.requested);
		}
	}

	[Fact]
	public void aTapOnTheBackgroundDoesNotReleaseABusyButtonLater()
	{
		// Background taps between button presses must not release the button later on. After a new
		// coin, 300 idle frames must leave the gumball at full scale in canChew.
		Vector3 background = new Vector3(0f, 4f, 0f);
		machine();
		tapAndWait(coinAt, "canChew");
		// This tap chews; the next tap waits for canBlow.
		play.tap(buttonAt);
		tapAndWait(buttonAt, "canBlow");
		play.tap(background);
		play.tap(buttonAt);
		tapAndWait(buttonAt, "done");
		play.tap(background);
		tapAndWait(coinAt, "canChew");
		play.frames(300);
		Assert.Equal(Vector3.one, globalScript.currentGumball.transform.localScale);
		Assert.Equal("canChew", globalScript.gumballState);
	}
}
