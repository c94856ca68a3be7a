/*
 * Drives the chocolate kitchen that kitchen builds through its steps and checks what the scripts
 * leave behind: globalScript.mixState, the instruction text, sprites, positions and the active
 * scene name. Each test except the last builds a fresh kitchen, which itself starts kitchenScene.
 * The last test sets up a bare scene around a single spoon.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class chocolateKitchenTests
{
	[Fact]
	public void ingredientsGoBackOrIntoThePanUntilTheStoveIsNeeded()
	{
		kitchen k = new kitchen(false, null, "choco_crisp");
		Transform panT = k.pan.transform;
		var items = k.ingredients("choco_crisp").ToDictionary(item => item.name);

		// The start is read as a local position because the item sits under its group. The drop at
		// (-6,-3) is well below the pan at (0,-1), so 30 frames are expected to bring the milk
		// back exactly.
		Vector3 milkStart = items["milk"].transform.localPosition;
		play.drag(items["milk"], new Vector3(-6f, -3f, 0f));
		play.frames(30);
		Assert.Equal(milkStart, items["milk"].transform.localPosition);

		// A drop on the pan reparents the item to the pan. This is checked right after the drag,
		// with no further frames.
		play.drag(items["milk"], kitchen.panAt);
		Assert.Same(panT, items["milk"].transform.parent);

		play.drag(items["sugar"], kitchen.panAt);
		play.until(() => items["sugar"].transform.localEulerAngles.z > 89f);
		// Counts the particle clones under the pan on every frame and keeps the peak, so clones
		// that appear and vanish during the pour still count. The sugar being destroyed ends the
		// pour.
		int particles = 0;
		play.until(() =>
		{
			particles = System.Math.Max(particles, Enumerable.Range(0, panT.childCount).Count(i => panT.GetChild(i).name == "particle(Clone)"));
			return items["sugar"] == null;
		});
		Assert.Equal(4, particles);
		// Two of the four items in the pan is not enough to leave waitingForItems.
		Assert.Equal("waitingForItems", globalScript.mixState);

		// ingredients reads the group's children at call time, so the milk, now under the pan, is
		// no longer among the items dragged here.
		k.allIn("choco_crisp");
		Assert.Equal("Power the Stove ON!", k.instruction);
	}

	[Fact]
	public void stoveTurnsOnOnlyWhenThePanWaitsForHeatAndOffForScooping()
	{
		kitchen k = new kitchen(false, null, "choco_crisp");
		// Tapping the stove before all four items are in must leave the heat hidden and the state
		// unchanged.
		play.tap(k.stove.transform.position);
		play.frames(10);
		Assert.False(k.heatPan.activeSelf);
		Assert.Equal("waitingForItems", globalScript.mixState);

		k.allIn("choco_crisp");
		play.tap(k.stove.transform.position);
		Assert.Same(k.buttonOn, k.stove.GetComponent<SpriteRenderer>().sprite);
		play.frames(30);
		// Thirty frames after switching on, the heat sprite is expected to be partway through its
		// fade, neither transparent nor opaque.
		Assert.InRange(k.heatPan.GetComponent<SpriteRenderer>().color.a, 0.1f, 0.9f);
		play.until(() => globalScript.mixState == "startMixing");
		Assert.Equal(1f, k.heatBase.GetComponent<SpriteRenderer>().color.a);

		// Finishing the mix is expected to fade the heat back out and return the stove to its off
		// sprite.
		k.mix();
		play.frames(40);
		Assert.Equal("waitingForScoop", globalScript.mixState);
		Assert.Equal(0f, k.heatPan.GetComponent<SpriteRenderer>().color.a);
		Assert.NotSame(k.buttonOn, k.stove.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void mixingThenFourScoopsFillTheTrayAndGoToTheFridge()
	{
		kitchen k = new kitchen(false, null, "choco_crisp");
		k.allIn("choco_crisp");
		k.stoveOn();
		play.frames(40);
		// The mixing spoon has glided to the pan's x of 0, compared to three decimals.
		Assert.Equal(0f, k.mixSpoon.transform.position.x, 3);
		k.mix();
		Assert.True(k.mixSpoon == null);
		Assert.Equal(0f, k.scoopSpoon.transform.position.x, 3);
		// Chocolate mode makes one tray per group, so with one group the only tray is choco_crisp.
		// Its child 0 is the drop collider at y -2.5 and child 1 the chocolate.
		Transform tray = k.finalPanGroup.transform.GetChild(0);
		Assert.Equal(-2.5f, tray.GetChild(0).position.y, 3);
		Assert.Equal("Scoop the Chocolate\nin the Pan!", k.instruction);

		// Every scoop aims at the same slot. After the fourth, the chocolate is expected at an x
		// scale of 1.01.
		for (int i = 0; i < 4; i++) k.scoop(tray.GetChild(0).position);
		Assert.Equal(1.01f, tray.GetChild(1).localScale.x, 3);
		Assert.Equal("Well Done!", k.instruction);
		// The fridge scene loads only after a delay, so the name is checked both before and after
		// 90 frames.
		Assert.Equal("kitchenScene", SceneManager.GetActiveScene().name);
		play.frames(90);
		Assert.Equal("chocolateFridgeScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void aBarWithItsOwnSceneSkipsTheScoop()
	{
		// With objectChosen set to choco, mixing is expected to go straight to done. The scoop
		// spoon stays at its side position of x 7, and scrapeChocoScene loads instead of the
		// fridge.
		kitchen k = new kitchen(false, "choco", "choco_crisp", "choco");
		k.allIn("choco");
		k.stoveOn();
		k.mix();
		Assert.Equal("done", globalScript.mixState);
		Assert.Equal(7f, k.scoopSpoon.transform.position.x);
		play.frames(130);
		Assert.Equal("scrapeChocoScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void spoonFollowsTheDragAndGlidesBackToTheMiddle()
	{
		play.newScene();
		// Under a parent lowered by 3, so a local start point would send it back too high.
		Transform group = new GameObject("group").transform;
		group.position = new Vector3(0f, -3f, 0f);
		GameObject spoon = play.sprite("spoon", new Vector3(3f, 2f, 0f), parent: group, collider: true, audios: 1);
		spoon.AddComponent<spoonClass>();
		// One frame runs Start on spoonClass before the pointer goes down.
		play.frames(1);
		play.pointer(new Vector3(3f, 2f, 0f), true);
		play.pointer(new Vector3(-2f, -1f, 0f), true);
		play.near(new Vector3(-2f, -1f, 0f), spoon.transform.position);
		play.pointer(new Vector3(-2f, -1f, 0f), false);
		play.frames(40);
		// The spoon returns to x 0 but keeps the world y of 2 it started from, not a point 3
		// higher.
		play.near(new Vector3(0f, 2f, 0f), spoon.transform.position);
	}
}
