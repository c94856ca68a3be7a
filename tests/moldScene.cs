using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A mold scene: the instruction text and the mold sprite at z 0, with the items the player drags.
class moldScene
{
	public static readonly Vector3 moldAt = new Vector3(0f, -1f, 0f);
	public instructionsTextClass text;
	public GameObject mold;

	public moldScene()
	{
		play.newScene("moldScene");
		text = play.instructions();
		mold = play.sprite("mold", moldAt, 6f, 3f);
	}

	public string instruction { get { return text.GetComponent<TextMesh>().text; } }

	// A draggable item off to the right, above the mold; a bowl holds its chocolate at child 0's child 0.
	public GameObject item(string name, bool bowl = false)
	{
		GameObject item = play.sprite(name, new Vector3(10f, 3f, 0f), collider: true, audios: 1);
		if (bowl)
			play.sprite("chocolate", item.transform.position, parent: play.sprite("inside", item.transform.position, parent: item.transform).transform)
				.transform.localScale = new Vector3(0.1f, 0.1f, 1f);
		item.AddComponent<spoonClass>();
		return item;
	}

	// A layer that the script shows later.
	public GameObject layer(string name)
	{
		GameObject layer = play.sprite(name, moldAt, 6f, 3f);
		layer.SetActive(false);
		return layer;
	}

	// Each item in turn: once it has come in, it is dragged into the mold.
	public void place(params GameObject[] items)
	{
		foreach (GameObject item in items)
		{
			play.until(() => Math.Abs(item.transform.position.x) < 0.001f);
			play.drag(item, moldAt);
		}
	}

	public void wellDone()
	{
		play.until(() => instruction == "Well Done!");
	}

	public void loads(string scene)
	{
		play.until(() => SceneManager.GetActiveScene().name == scene);
	}

	public static Vector3 chocolateScale(GameObject bowl)
	{
		return bowl.transform.GetChild(0).GetChild(0).localScale;
	}
}
