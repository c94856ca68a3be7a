/*
 * This button has the same wobble and press behaviour as the purchase button, but on release it
 * opens globalScript.demoButtonURL. The wobble stops while the button is held. It resumes from the
 * same phase after release or when the touch leaves the button.
 */
using UnityEngine;

public class demoButtonClass : MonoBehaviour, ITouchable {

	private bool mustFocus = true;

	public bool MustFocus
	{
		get { return mustFocus; }
		set { }
	}

	Vector3 baseScale;
	float scale = 0.8f;

	bool isFocus;
	float baseTime;

	void Start () 
	{
		isFocus = false;

		baseTime = 0;

		// baseScale is captured once and is the value that every release restores.
		baseScale = this.transform.localScale;
	}

	void Update()
	{
		if (!isFocus) 
		{
			// The phase advances 0.05 per frame, giving ±0.05 scale and ±10 degrees of rotation
			// around the resting pose.
			baseTime += 0.05f;

			this.transform.localScale = new Vector3 (baseScale.x + Mathf.Sin(baseTime) * 0.05f, 
													baseScale.y + Mathf.Sin(baseTime) * 0.05f, 
													baseScale.z);

			this.transform.localRotation = Quaternion.Euler (0, 0, Mathf.Sin(baseTime) * 10);
		}
	}

	public bool TouchBegan (Vector2 touchPosition)
	{
		isFocus = true;

		this.transform.localScale = new Vector3 (baseScale.x * scale, baseScale.y * scale, baseScale.z);

		this.GetComponent<Renderer> ().material.color = new Color (0.7f, 0.7f, 0.7f);

		this.GetComponent<AudioSource> ().Play ();

		return false;
	}
	public bool TouchMoved (Vector2 touchPosition, bool isInBounds)
	{
		if (!isInBounds) 
		{
			isFocus = false;
			this.transform.localScale = baseScale;
			this.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);
			touchController.FocusObject = null;
		}

		return false;
	}
	public bool TouchEnded (Vector2 touchPosition)
	{
		isFocus = false;
		this.transform.localScale = baseScale;
		this.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);

		touchController.FocusObject = null;

		// The URL opens only on release, after the visuals are reset.
		Application.OpenURL (globalScript.demoButtonURL);

		return false;
	}
}
