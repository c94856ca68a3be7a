/*
 * When released, this button inflates the shared current gumball every frame until it is wider
 * than scale 1. It then destroys the gumball, sets the shared gumball state to "done" and hides
 * itself. While the button is held it is shrunk and greyed. It is restored on release or when the
 * touch leaves its bounds. Once inflation has started, every touch handler returns at once.
 */
using UnityEngine;

public class blowButtonClass : MonoBehaviour, ITouchable {

	private bool mustFocus = true;

	public bool MustFocus
	{
		get { return mustFocus; }
		// The setter ignores its value, so focus stays required.
		set { }
	}

	bool blowGum;
	int counter;
	float scale = 0.8f;

	AudioSource[] thisAudios;

	Vector3 baseScale;
	public bool TouchBegan (Vector2 touchPosition)
	{
		if (blowGum)
			return false;

		// The scale is captured at press time so that release or leaving the bounds can restore
		// it.
		baseScale = this.transform.localScale;

		this.transform.localScale = new Vector3 (baseScale.x * scale, baseScale.y * scale, baseScale.z);

		this.GetComponent<Renderer> ().material.color = new Color (0.7f, 0.7f, 0.7f);

		// Start fills this array: index 0 is the press sound, and index 1 plays on release and is
		// stopped when inflation ends.
		thisAudios [0].Play ();

		return false;
	}
	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		if (blowGum)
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
		if (blowGum)
			return false;

		thisAudios [1].Play ();

		this.transform.localScale = baseScale;
		this.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);

		touchController.FocusObject = null;

		blowGum = true;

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
		if (blowGum) 
		{
			GameObject gumball = globalScript.currentGumball;

			if (gumball != null) 
			{
				Vector3 newScale = gumball.transform.localScale;

				// Growth is 0.02 per frame and depends on frame rate. For example, a gumball at
				// scale 0 needs about 50 frames to exceed 1.
				newScale.x += 0.02f;
				newScale.y += 0.02f;

				gumball.transform.localScale = newScale;

				if (newScale.x > 1) 
				{
					thisAudios [1].Stop ();

					blowGum = false;

					this.gameObject.SetActive (false);

					// Setting the state to "done" is what moves the coin machine out of its
					// "chewable" state.
					DestroyImmediate (gumball);
					globalScript.currentGumball = null;
					globalScript.gumballState = "done";
				}
			}
		}
	}
}
