/*
 * Builds a chocolate or gum kitchen out of blank sprites, prefabs and the kitchen scripts, wiring
 * the fields those scripts read. It then offers the player's actions as methods. The constructor
 * starts kitchenScene, sets globalScript.objectChosen and runs 70 frames before returning. allIn,
 * stoveOn, mix and scoop are meant for that order, each waiting on or driving
 * globalScript.mixState.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The chocolate or gum kitchen as its scripts expect it, and the player's steps in it.
class kitchen
{
	/// <summary>
	/// World point of the pan and the end point of every drag onto it.
	/// </summary>
	public static readonly Vector3 panAt = new Vector3(0f, -1f, 0f);
	public GameObject pan, stove, heatBase, heatPan, mixSpoon, scoopSpoon, finalPanGroup;
	public Transform kitchenObject;
	public instructionsTextClass text;
	/// <summary>
	/// A sprite object of its own, so a test can tell the stove's on sprite from its off sprite by
	/// reference.
	/// </summary>
	public Sprite buttonOn = Host.BlankSprite(1f, 1f);

	public kitchen(bool gum, string chosen, params string[] groups)
	{
		play.newScene("kitchenScene");
		globalScript.objectChosen = chosen;
		text = play.instructions();
		pan = play.sprite("pan", panAt, 4f, 2f);
		GameObject emptySprite = Host.MakePrefab("emptySprite");
		emptySprite.AddComponent<SpriteRenderer>();
		GameObject particle = Host.MakePrefab("particle");
		particle.AddComponent<SpriteRenderer>();

		kitchenObject = new GameObject("kitchen").transform;
		foreach (string groupName in groups)
		{
			Transform group = new GameObject(groupName).transform;
			group.parent = kitchenObject;
			// Four ingredients per group, 4 units apart along y 3 starting at x -6. Water gets
			// three AudioSources, the others two.
			string[] names = { "sugar", "milk", "water", "cocoa" };
			for (int i = 0; i < names.Length; i++)
			{
				GameObject item = play.sprite(names[i], new Vector3(-6f + 4f * i, 3f, 0f), parent: group, collider: true, audios: names[i] == "water" ? 3 : 2);
				ingredientItemClass ingredient = item.AddComponent<ingredientItemClass>();
				ingredient.pan = pan.GetComponent<SpriteRenderer>();
				ingredient.particle = Host.BlankSprite(0.2f, 0.2f);
				ingredient.particlePrefab = particle;
			}
		}

		heatBase = play.sprite("heatBase", new Vector3(0f, -2.5f, 0f), 3f, 0.5f);
		heatPan = play.sprite("heatPan", new Vector3(0f, -2f, 0f), 3f, 0.5f);
		// Both heat sprites start hidden. The stove test expects the heater to bring them in and
		// fade them.
		heatBase.SetActive(false);
		heatPan.SetActive(false);
		stove = play.sprite("stove", new Vector3(-6f, -4f, 0f), collider: true, audios: 1);
		heaterPowerButtonClass heater = stove.AddComponent<heaterPowerButtonClass>();
		// The stove's own sprite serves as its off state.
		heater.buttonOff = stove.GetComponent<SpriteRenderer>().sprite;
		heater.buttonOn = buttonOn;
		heater.heatBase = heatBase;
		heater.heatPan = heatPan;
		heater.instructionsText = text;

		mixSpoon = spoon("mixSpoon");
		scoopSpoon = spoon("scoopSpoon");

		// Chocolate: a tray per name with its drop collider and its chocolate. Gum: one tray of six slots.
		finalPanGroup = new GameObject("finalPanGroup");
		foreach (string trayName in gum ? new[] { "tray" } : groups)
		{
			Transform tray = new GameObject(trayName).transform;
			tray.parent = finalPanGroup.transform;
			// Slots go at x 4, 5.2 and 6.4 in rows at y -2.5 and -3.7. Gum gets six 1-unit slots
			// over both rows. Chocolate gets two 2-unit sprites in the first row: the drop
			// collider at child 0 and the chocolate at child 1.
			for (int i = 0; i < (gum ? 6 : 2); i++)
				play.sprite("slot" + i, new Vector3(4f + 1.2f * (i % 3), -2.5f - 1.2f * (i / 3), 0f), gum ? 1f : 2f, 1f, tray, collider: true);
		}

		// dynamic lets one set of assignments serve both script classes through their shared field
		// names. A missing field fails only at run time.
		dynamic script = gum ? kitchenObject.gameObject.AddComponent<ingredientsGumSelectClass>() : (object)kitchenObject.gameObject.AddComponent<ingredientsSelectClass>();
		kitchenObject.gameObject.AddComponent<AudioSource>();
		kitchenObject.gameObject.AddComponent<AudioSource>();
		script.instructionsText = text;
		// One melted sprite per group, in group order.
		script.meltedIngredients = groups.Select(_ => Host.BlankSprite(4f, 2f)).ToList();
		script.mixSpoon = mixSpoon;
		script.scoopSpoon = scoopSpoon;
		script.emptySprite = emptySprite;
		script.pan = pan;
		script.finalPanGroup = finalPanGroup;
		play.frames(70);
	}

	// A spoon off to the side, with its tip as child 0.
	static GameObject spoon(string name)
	{
		GameObject spoon = play.sprite(name, new Vector3(7f, 2f, 0f), 0.5f, 2f, collider: true, audios: 1);
		Transform tip = new GameObject("tip").transform;
		tip.parent = spoon.transform;
		// The tip hangs one unit below the spoon's centre; scoop aims using this offset.
		tip.localPosition = new Vector3(0f, -1f, 0f);
		spoon.AddComponent<spoonClass>();
		return spoon;
	}

	public string instruction { get { return text.GetComponent<TextMesh>().text; } }

	public List<GameObject> ingredients(string group)
	{
		// Lists only the group's current children, so an item moved under the pan no longer
		// appears.
		Transform items = kitchenObject.Find(group);
		return Enumerable.Range(0, items.childCount).Select(i => items.GetChild(i).gameObject).ToList();
	}

	public void allIn(string group)
	{
		// Drags every listed item onto the pan, then waits for waitingForPanHeat.
		foreach (GameObject ingredient in ingredients(group)) play.drag(ingredient, panAt);
		play.until(() => globalScript.mixState == "waitingForPanHeat");
	}

	public void stoveOn()
	{
		play.tap(stove.transform.position);
		play.until(() => globalScript.mixState == "startMixing");
	}

	// Circles the mixing spoon's tip inside the melted chocolate until the mix is done.
	public void mix()
	{
		// The first 40 frames let the mixing spoon arrive before it is grabbed at its own
		// position.
		play.frames(40);
		play.pointer(mixSpoon.transform.position, true);
		// The pointer circles with radius 0.3 around (0, 0), one unit above the pan, one step per
		// pointer call, for as long as mixState reads waitingForMix.
		for (int i = 0; globalScript.mixState == "waitingForMix"; i++)
			play.pointer(panAt + new Vector3(0.3f * Mathf.Sin(i), 1f + 0.3f * Mathf.Sin(i + 1.57f), 0f), true);
		play.pointer(panAt, false);
		play.frames(40);
	}

	// One scoop: the scoop spoon's tip into the pan, then to the target.
	public void scoop(Vector3 target)
	{
		// tip is the tip's offset from the spoon centre, so subtracting it puts the tip rather
		// than the centre on each point. For example, a tip 1 below gives an offset of (0, -1), so
		// the tip reaches panAt (0, -1) with the pointer at (0, 0).
		Vector3 spoonAt = scoopSpoon.transform.position, tip = scoopSpoon.transform.GetChild(0).position - spoonAt;
		play.pointer(spoonAt, true);
		play.pointer(panAt - tip, true);
		play.pointer(target - tip, true);
		play.pointer(target - tip, false);
		play.frames(40);
	}
}
