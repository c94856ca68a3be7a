/*
 * Runs the gum variant of kitchen, which has one tray of six slots, each taking a single scoop. It
 * also checks the fallback when globalScript.objectChosen names no gum group. Building a gum
 * kitchen is expected to request one full-screen ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class gumKitchenTests
{
	[Fact]
	public void sixScoopsIntoEmptySlotsMakeTheGum()
	{
		kitchen k = new kitchen(true, null, "Mint", "EggNog");
		Assert.Equal(1, fullScreenAd.requested);
		k.allIn("EggNog");
		k.stoveOn();
		k.mix();
		Assert.Equal("Scoop the gum\nin the Pan!", k.instruction);
		Transform tray = k.finalPanGroup.transform.GetChild(0);
		// A second scoop into a filled slot is refused: the slot keeps one child, and the spoon
		// still carries the gum beside its tip.
		k.scoop(tray.GetChild(0).position);
		k.scoop(tray.GetChild(0).position);
		Assert.Equal(1, tray.GetChild(0).childCount);
		Assert.Equal(2, k.scoopSpoon.transform.childCount);
		for (int i = 1; i < 6; i++)
		{
			Assert.Equal("waitingForScoop", globalScript.mixState);
			k.scoop(tray.GetChild(i).position);
			Assert.Equal(1, tray.GetChild(i).childCount);
		}
		Assert.Equal("Well Done!", k.instruction);
		Assert.Equal("kitchenScene", SceneManager.GetActiveScene().name);
		play.frames(90);
		Assert.Equal("gumFridgeScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void anUnknownChoiceFallsBackToTheFirstGum()
	{
		// choco_crisp is no gum group, so the first group, Mint, is expected to be shown and moved
		// to x 0, with EggNog hidden.
		kitchen k = new kitchen(true, "choco_crisp", "Mint", "EggNog");
		Assert.True(k.kitchenObject.GetChild(0).gameObject.activeSelf);
		Assert.False(k.kitchenObject.GetChild(1).gameObject.activeSelf);
		Assert.Equal(0f, k.kitchenObject.GetChild(0).position.x);
		k.allIn("Mint");
	}
}
