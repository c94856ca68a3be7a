/*
 * This class drives the gumball machine with a string state. Releasing the button spawns a coin,
 * which Update slides to the lever and then shrinks to zero. That moves the state from "none" to
 * "lever": the lever spins for 42 frames and a gumball is spawned below it and published through
 * globalScript. The gumball drops, rolls to x = 0 and becomes chewable, which shows the chew
 * button. When the shared gumball state reads "done", the state returns to "none", a sound plays,
 * and on the first completion a full-screen ad is shown.
 */
using UnityEngine;

public class coinClass : MonoBehaviour, ITouchable {

	private bool mustFocus = true;

	public bool MustFocus
	{
		get { return mustFocus; }
		set { }
	}

	public GameObject coin;
	public GameObject machineSelect;
	public GameObject gumball;
	public GameObject chewButton;

	/// <summary>
	/// Start sets machine to the first active child of machineSelect, and lever to that machine's
	/// child at index 3.
	/// </summary>
	GameObject machine;
	GameObject lever;
	GameObject currentCoin;

	/// <summary>
	/// The state takes one of five values: "none", "lever", "dropGumball", "rollGumball" or
	/// "chewable". Touches are accepted only in "none".
	/// </summary>
	string state;

	int counter;

	Vector3 gumBaseScale;

	/// <summary>
	/// Audio indices: 0 is the press sound, 1 the coin arrival, 2 the gumball drop and 3 the finish
	/// sound.
	/// </summary>
	AudioSource[] thisAudios;
	float scale = 0.8f;
	bool shownAd;

	Vector3 baseScale;

	Vector3 finalScale = new Vector3(0, 0, 0);

	public bool TouchBegan (Vector2 touchPosition)
	{
		// Clearing focus drops the touch, so the button stays inert while a sequence runs.
		if(state != "none")
		{
			touchController.FocusObject = null;
			return false;
		}
			
		baseScale = this.transform.localScale;

		this.transform.localScale = new Vector3 (baseScale.x * scale, baseScale.y * scale, baseScale.z);

		this.GetComponent<Renderer> ().material.color = new Color (0.7f, 0.7f, 0.7f);

		thisAudios [0].Play ();

		return false;
	}
	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		if(state != "none")
		{
			touchController.FocusObject = null;
			return false;
		}
			
		if (!isInBounds) 
		{
			this.transform.localScale = baseScale;
			this.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);

			touchController.FocusObject = null;
		}

		return false;
	}
	public bool TouchEnded (Vector2 touchPosition)
	{
		if(state != "none")
		{
			touchController.FocusObject = null;
			return false;
		}

		this.transform.localScale = baseScale;
		this.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);

		touchController.FocusObject = null;

		// The state stays "none" while a coin is in flight. A repeat tap therefore replaces the
		// old coin, so only one coin moves at a time.
		if (currentCoin != null) 
		{
			DestroyImmediate (currentCoin);
		}

		GameObject coinGameObject = Instantiate (coin) as GameObject;
		coinGameObject.transform.position = this.transform.position;

		currentCoin = coinGameObject;

		return false;
	}

	// Use this for initialization
	void Start () 
	{
		thisAudios = this.GetComponents<AudioSource> ();

		counter = 0;

		state = "none";

		for (int i = 0; i < machineSelect.transform.childCount; i++) 
		{
			if (machineSelect.transform.GetChild (i).gameObject.activeSelf) 
			{
				machine = machineSelect.transform.GetChild (i).gameObject;
				break;
			}
		}

		// The active machine needs at least four children.
		lever = machine.transform.GetChild (3).gameObject;

		print (lever);
	}

	// Update is called once per frame
	void Update () 
	{
		if (state == "lever") 
		{
			counter++;

			// counter is reset when the coin arrives, so the lever turns on frames 1 to 42. At 250
			// degrees per second and 60 fps, that is about 175 degrees in total.
			if (counter < 43) 
			{
				lever.transform.Rotate(Vector3.forward * 250 * Time.deltaTime);
			}
			else 
			{
				thisAudios [2].Play ();

				state = "dropGumball";

				GameObject newGumball = Instantiate (gumball) as GameObject;

				Vector3 leverPosition = lever.transform.position;
				leverPosition.y -= 0.5f;

				newGumball.transform.position = leverPosition;

				// Start on the new gumball has not run yet, so this reads the prefab scale. The
				// gumball's Start then shrinks it to 0.01, and the drop grows it back toward this
				// value.
				gumBaseScale = newGumball.transform.localScale;

				globalScript.currentGumball = newGumball;

				globalScript.gumballState = "dropping";

			}
		} 
		else if (state == "dropGumball") 
		{
			GameObject currentGumball = globalScript.currentGumball;

			Vector3 newGumPos = lever.transform.position;
			newGumPos.y -= 2;

			float step = 5 * Time.deltaTime;

			// Exact equality works here because MoveTowards returns the target itself once the
			// remaining distance fits in one step.
			if (!Vector3.Equals (currentGumball.transform.position, newGumPos)) 
			{
				// Scale grows at 10 units per second, twice the drop speed.
				currentGumball.transform.localScale = Vector3.MoveTowards(currentGumball.transform.localScale, gumBaseScale, step * 2);
				currentGumball.transform.position = Vector3.MoveTowards(currentGumball.transform.position, newGumPos, step);
			}
			else 
			{
				state = "rollGumball";

				globalScript.gumballState = "rolling";
			}
		}
		else if (state == "rollGumball") 
		{
			GameObject currentGumball = globalScript.currentGumball;

			Vector3 newGumPos = lever.transform.position;
			newGumPos.y = currentGumball.transform.position.y;
			// The gumball rolls only horizontally, to x = 0, keeping its current y.
			newGumPos.x = 0;

			float step = 3 * Time.deltaTime;

			if (!Vector3.Equals (currentGumball.transform.position, newGumPos)) 
			{
				currentGumball.transform.position = Vector3.MoveTowards(currentGumball.transform.position, newGumPos, step);
			}
			else 
			{
				state = "chewable";

				globalScript.gumballState = "canChew";

				chewButton.SetActive (true);

			}
		}
		else if (state == "chewable") 
		{
			if (globalScript.gumballState == "done") 
			{
				state = "none";

				thisAudios [3].Play ();

				// shownAd is never cleared, so only the first finished gumball of this instance
				// shows an ad.
				if (!shownAd) 
				{
					shownAd = true;
					globalScript.showFullScreenAd ();
				}
			}
		}
			
		// This runs whatever the state is. The coin moves to the lever at 10 units per second,
		// then shrinks to zero scale at the same rate, and only then starts the lever.
		if (currentCoin != null) {
			
			Vector3 machinePos = lever.transform.position;

			if (!Vector3.Equals (currentCoin.transform.position, machinePos)) {
				float step = 10 * Time.deltaTime;

				currentCoin.transform.position = Vector3.MoveTowards (currentCoin.transform.position, machinePos, step);	
			} 
			else if (!Vector3.Equals(currentCoin.transform.localScale, finalScale)) 
			{
				float step = 10 * Time.deltaTime;

				currentCoin.transform.localScale = Vector3.MoveTowards (currentCoin.transform.localScale, finalScale, step);
			}
			else 
			{
				thisAudios [1].Play ();

				counter = 0;
				state = "lever";

				DestroyImmediate (currentCoin);
				currentCoin = null;
			}
		}
	}
}
