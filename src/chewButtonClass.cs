/*
 * This is the eating step. Releasing the button starts a loop that halves the shared gumball's x
 * and y scale every 20 frames until x is 0.05 or less. The loop then zeroes the scale and sets the
 * gumball state to "canBlow". It also swaps the gumball to its blown sprite, hides this button and
 * shows the blow button. The press and release visuals match the blow button, and touches are
 * ignored while chewing runs.
 */
using UnityEngine;

public class chewButtonClass : MonoBehaviour, ITouchable {

	private bool mustFocus = true;

	public bool MustFocus
	{
		get { return mustFocus; }
		set { }
	}

	/// <summary>
	/// This object is activated when chewing finishes, which hands control to the blow step.
	/// </summary>
	public GameObject blowButton;

	bool eatGum;
	int counter;
	float scale = 0.8f;

	/// <summary>
	/// Index 0 is the press sound. Index 1 starts on release and is stopped when chewing ends.
	/// </summary>
	AudioSource[] thisAudios;

	Vector3 baseScale;

	public bool TouchBegan (Vector2 touchPosition)
	{
		if (eatGum)
			return false;

		baseScale = this.transform.localScale;

		this.transform.localScale = new Vector3 (baseScale.x * scale, baseScale.y * scale, baseScale.z);

		this.GetComponent<Renderer> ().material.color = new Color (0.7f, 0.7f, 0.7f);

		thisAudios [0].Play ();

		return false;
	}
	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		if (eatGum)
			return false;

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
		if (eatGum)
			return false;

		thisAudios [1].Play ();

		this.transform.localScale = baseScale;
		this.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);

		touchController.FocusObject = null;

		eatGum = true;

		counter = 0;

		return false;
	}

	// Use this for initialization
	void Start () 
	{
		thisAudios = this.GetComponents<AudioSource> ();
	}

	// Update is called once per frame
	void Update () 
	{
		if (eatGum) 
		{
			GameObject gumball = globalScript.currentGumball;

			if (gumball != null) 
			{
				counter++;

				// For example, a gumball at scale 1 goes 0.5, 0.25, 0.125, 0.0625, 0.03125, so the
				// fifth halving, on frame 100, ends chewing.
				if (counter % 20 == 0) 
				{
					Vector3 newScale = gumball.transform.localScale;

					newScale.x *= 0.5f;
					newScale.y *= 0.5f;

					gumball.transform.localScale = newScale;

					if (newScale.x <= 0.05) 
					{
						thisAudios [1].Stop ();

						eatGum = false;
						counter = 0;

						// The scale is forced to zero so that the blow step's growth of 0.02 per
						// frame starts from nothing.
						newScale.x = 0;
						newScale.y = 0;
						gumball.transform.localScale = newScale;

						globalScript.gumballState = "canBlow";

						gumballClass script = gumball.GetComponent<gumballClass> ();

						// The gumball must carry gumballClass. changeToBlow reuses the sprite
						// index chosen in that class's Start.
						script.changeToBlow ();

						this.gameObject.SetActive (false);
						blowButton.SetActive (true);

					}
				}
			}
		}
	}
}
