/*
 * Idle, this button wobbles in scale and rotation. On release it asks the iAPSystem on the main
 * camera to buy the unlock-all product. It hides itself whenever the "isAllUnlocked" preference
 * equals 1, which is checked at start and again every frame, so the button disappears as soon as
 * the preference is set.
 */
using UnityEngine;

public class buyIapButtonClass : MonoBehaviour, ITouchable {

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

	iAPSystem iap;

	void Start () 
	{
		isFocus = false;

		baseTime = 0;

		baseScale = this.transform.localScale;

		if (PlayerPrefs.GetInt ("isAllUnlocked") == 1) 
		{
			this.gameObject.SetActive (false);
		}

		iap = Camera.main.GetComponent<iAPSystem> ();
	}

	void Update()
	{
		if (!isFocus) 
		{
			// The phase advances 0.05 per frame, so scale swings ±0.05 around baseScale and
			// rotation swings ±10 degrees. One full cycle takes about 126 frames (2π / 0.05).
			baseTime += 0.05f;

			this.transform.localScale = new Vector3 (baseScale.x + Mathf.Sin(baseTime) * 0.05f, 
													 baseScale.y + Mathf.Sin(baseTime) * 0.05f, 
													 baseScale.z);

			this.transform.localRotation = Quaternion.Euler (0, 0, Mathf.Sin(baseTime) * 10);
		}

		if (PlayerPrefs.GetInt ("isAllUnlocked") == 1) 
		{
			this.gameObject.SetActive (false);
		}
	}

	public bool TouchBegan (Vector2 touchPosition)
	{
		// isFocus freezes the wobble while the button is held.
		isFocus = true;

		// baseScale was captured once in Start, so pressing and releasing always return to the
		// resting size, whatever the wobble phase is.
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

		// The purchase is requested only here, after the visual state has been reset.
		iap.BuyProductID (globalScript.unlockAlliAP);

		return false;
	}
}
