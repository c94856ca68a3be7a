using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds test scenes with the host's calls and plays them as a player would.
static class play
{
	// A new scene with its camera (Camera and touchController); the game's shared state is reset.
	public static GameObject newScene(string name = "testScene")
	{
		Host.NewScene(name);
		globalScript.objectChosen = null;
		globalScript.gumMachineChosen = "";
		globalScript.mixState = globalScript.gumballState = null;
		globalScript.currentGumball = null;
		machineSelectClass.childIsFocused = levelSelectCreationClass.childIsFocused = false;
		fullScreenAd.requested = 0;
		appStore.clear();
		PlayerPrefs.DeleteAll();
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		camera.AddComponent<touchController>();
		return camera;
	}

	// A blank sprite object, with a collider and audio sources if asked.
	public static GameObject sprite(string name, Vector3 position, float width = 1f, float height = 1f, Transform parent = null, bool collider = false, int audios = 0)
	{
		GameObject item = new GameObject(name);
		item.transform.parent = parent;
		item.transform.position = position;
		item.AddComponent<SpriteRenderer>().sprite = Host.BlankSprite(width, height);
		if (collider) item.AddComponent<BoxCollider2D>();
		for (int i = 0; i < audios; i++) item.AddComponent<AudioSource>();
		return item;
	}

	// A touchable script on a new sprite with a collider and audio.
	public static T button<T>(Vector3 position, int audios = 1) where T : Component, new()
	{
		return sprite(typeof(T).Name, position, collider: true, audios: audios).AddComponent<T>();
	}

	// instructionsTextClass with its shadow text as child 0.
	public static instructionsTextClass instructions()
	{
		GameObject text = new GameObject("instructions");
		text.AddComponent<TextMesh>();
		new GameObject("shadow").transform.parent = text.transform;
		text.transform.GetChild(0).gameObject.AddComponent<TextMesh>();
		return text.AddComponent<instructionsTextClass>();
	}

	// A private field of a script, for what the player sees but the script keeps to itself.
	public static T field<T>(object script, string name)
	{
		return (T)script.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(script);
	}

	public static void near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 0.001f, "expected " + expected + ", got " + actual);
	}

	public static void frames(int count)
	{
		for (int i = 0; i < count; i++) Host.Frame();
	}

	// Frames until the condition holds; fails after a minute of play.
	public static void until(Func<bool> condition)
	{
		for (int i = 0; i < 3600 && !condition(); i++) Host.Frame();
		Assert.True(condition());
	}

	public static void pointer(Vector3 world, bool down)
	{
		Host.SetPointer(Camera.main.WorldToScreenPoint(world), down);
		Host.Frame();
	}

	public static void tap(Vector3 world)
	{
		pointer(world, true);
		pointer(world, false);
	}

	// Press on the item, move it in steps to the target, release there.
	public static void drag(GameObject item, Vector3 to)
	{
		Vector3 from = item.transform.position;
		for (int i = 0; i <= 10; i++) pointer(from + (to - from) * (i / 10f), true);
		pointer(to, false);
	}
}
