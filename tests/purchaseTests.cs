/*
 * Checks the unlock-all purchase path. A buy or restore button is tapped in a fresh scene with an
 * iAPSystem, and the test reads the isAllUnlocked preference before and after the store marks the
 * purchase paid.
 */
using UnityEngine;
using Xunit;

public class purchaseTests
{
	static T purchaseButton<T>() where T : Component, new()
	{
		play.newScene().AddComponent<iAPSystem>();
		T button = play.button<T>(Vector3.zero);
		// One frame is played so the new button is running before any tap.
		play.frames(1);
		return button;
	}

	[Fact]
	public void buyUnlocksAllOnlyOncePaidAndThenHidesTheButton()
	{
		buyIapButtonClass buy = purchaseButton<buyIapButtonClass>();
		play.tap(Vector3.zero);
		play.frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("isAllUnlocked"));
		Assert.True(buy.gameObject.activeSelf);

		// Only once the purchase is paid does a tap set the flag; the button hides a frame later,
		// not during the tap.
		appStore.markPaid(globalScript.unlockAlliAP);
		play.tap(Vector3.zero);
		Assert.Equal(1, PlayerPrefs.GetInt("isAllUnlocked"));
		play.frames(1);
		Assert.False(buy.gameObject.activeSelf);
	}

	[Fact]
	public void buyButtonStartedWhenAllIsUnlockedIsHidden()
	{
		play.newScene().AddComponent<iAPSystem>();
		// The flag is set before the button exists, so the button hides itself without any tap.
		PlayerPrefs.SetInt("isAllUnlocked", 1);
		buyIapButtonClass buy = play.button<buyIapButtonClass>(Vector3.zero);
		play.frames(1);
		Assert.False(buy.gameObject.activeSelf);
	}

	[Fact]
	public void restoreUnlocksAllOnlyWhenThePurchaseWasPaid()
	{
		purchaseButton<restoreButtonClass>();
		play.tap(Vector3.zero);
		Assert.Equal(0, PlayerPrefs.GetInt("isAllUnlocked"));
		appStore.markPaid(globalScript.unlockAlliAP);
		play.tap(Vector3.zero);
		Assert.Equal(1, PlayerPrefs.GetInt("isAllUnlocked"));
	}
}
