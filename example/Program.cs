/*
 * Builds the gum machine scene by hand and plays it through Host: two passes each tap the coin
 * button, then tap twice the spot shared by the chew and blow buttons, with waits between. After
 * every frame gumballState is compared with the last value printed, starting from null, and a
 * change is printed with the count of full-screen ads asked for.
 */
using System;
using UnityEngine;

// The host's part: builds the gum machine scene from the real scripts, as the engine would load
// it, plays it with taps and prints what happens.
public static class gumMachineScene
{
	// Everything but the camera: the machine strip, the coin, the gumball and the two buttons.
	public static coinClass build()
	{
		GameObject strip = new GameObject("machineSelect");
		for (int m = 1; m <= 2; m++)
		{
			GameObject machine = new GameObject("machine" + m);
			machine.transform.parent = strip.transform;
			machine.transform.position = new Vector3(0f, 1f, 0f);
			foreach (string part in new[] { "glass", "body", "slot", "lever" })
				new GameObject(part).transform.parent = machine.transform;
			// Child 3 is the lever, the fourth part added; it sits one unit right of and one unit
			// below its machine.
			machine.transform.GetChild(3).localPosition = new Vector3(1f, -1f, 0f);
			machine.SetActive(m == 1);
		}
		strip.AddComponent<machineDecorationClass>();

		GameObject coin = Host.MakePrefab("coin");
		coin.AddComponent<SpriteRenderer>().sprite = Host.BlankSprite(0.5f, 0.5f);

		GameObject gumball = Host.MakePrefab("gumball");
		gumball.AddComponent<SpriteRenderer>();
		gumballClass gum = gumball.AddComponent<gumballClass>();
		gum.gumballData = new[] { Host.BlankSprite(1f, 1f), Host.BlankSprite(1f, 1f) };
		gum.blowedGumballData = new[] { Host.BlankSprite(2f, 2f), Host.BlankSprite(2f, 2f) };

		// Both buttons sit on the same spot and start inactive, so a tap there reaches whichever
		// one is active at the time.
		blowButtonClass blow = button<blowButtonClass>("blowButton", new Vector3(4f, -3f, 0f), 2);
		chewButtonClass chew = button<chewButtonClass>("chewButton", new Vector3(4f, -3f, 0f), 2);
		chew.blowButton = blow.gameObject;
		blow.gameObject.SetActive(false);
		chew.gameObject.SetActive(false);

		coinClass coinButton = button<coinClass>("coinButton", new Vector3(-4f, -3f, 0f), 4);
		coinButton.coin = coin;
		coinButton.machineSelect = strip;
		coinButton.gumball = gumball;
		coinButton.chewButton = chew.gameObject;
		return coinButton;
	}

	static T button<T>(string name, Vector3 position, int audios) where T : MonoBehaviour, new()
	{
		GameObject button = new GameObject(name);
		button.transform.position = position;
		button.AddComponent<SpriteRenderer>().sprite = Host.BlankSprite(1.5f, 1.5f);
		button.AddComponent<BoxCollider2D>();
		// The script is added last because AddComponent wakes it at once here, so its Awake finds
		// the sprite, collider and audio sources already in place; the fields build sets
		// afterwards come only after that Awake.
		for (int i = 0; i < audios; i++) button.AddComponent<AudioSource>();
		return button.AddComponent<T>();
	}

	static int frame;
	static string lastState;

	static void run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Host.Frame();
			frame++;
			if (globalScript.gumballState != lastState)
			{
				lastState = globalScript.gumballState;
				Console.WriteLine("frame " + frame + ": gumballState " + lastState + ", full-screen ads asked for: " + fullScreenAd.requested);
			}
		}
	}

	/// <summary>
	/// The pointer is down for one frame and up the next, so touchController sees one press and
	/// then one release at the same screen point.
	/// </summary>
	static void tap(Vector3 world)
	{
		Console.WriteLine("frame " + (frame + 1) + ": tap at " + world);
		Host.SetPointer(Camera.main.WorldToScreenPoint(world), true);
		run(1);
		Host.SetPointer(Camera.main.WorldToScreenPoint(world), false);
		run(1);
	}

	static void Main()
	{
		Host.NewScene("gumMachineScene");
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<touchController>();
		build();
		run(1);
		for (int cycle = 1; cycle <= 2; cycle++)
		{
			tap(new Vector3(-4f, -3f, 0f));
			run(300);
			tap(new Vector3(4f, -3f, 0f));
			run(200);
			tap(new Vector3(4f, -3f, 0f));
			run(100);
		}
	}
}
