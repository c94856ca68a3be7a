using UnityEngine;

/// <summary>
/// Sits on the camera of each scene and hands the pointer to the ITouchable under it. The object
/// pressed becomes FocusObject and gets the moves and the release until something clears it or a
/// new press starts.
/// </summary>
public class touchController : MonoBehaviour
{
	public static ITouchable FocusObject;

	Camera thisCamera;

	void Awake()
	{
		thisCamera = GetComponent<Camera>();
		FocusObject = null;
	}

	void Update()
	{
		Vector2 touchPosition = Input.mousePosition;

		if (Input.GetMouseButtonDown(0))
		{
			FocusObject = null;
			ITouchable touched = touchableAt(touchPosition);

			if (touched != null)
			{
				// Focus is given before the call so that TouchBegan may drop it again.
				if (touched.MustFocus)
					FocusObject = touched;

				touched.TouchBegan(touchPosition);
			}
		}
		else if (Input.GetMouseButton(0))
		{
			if (FocusObject != null)
				FocusObject.TouchMoved(touchPosition, isInBounds(FocusObject, touchPosition));
		}
		else if (Input.GetMouseButtonUp(0))
		{
			if (FocusObject != null)
				FocusObject.TouchEnded(touchPosition);
		}
	}

	// The collider nearest the camera wins, so a blocker in front hides what is behind it.
	ITouchable touchableAt(Vector2 touchPosition)
	{
		ITouchable nearest = null;
		float nearestZ = float.MaxValue;

		foreach (Collider2D hit in Physics2D.OverlapPointAll(thisCamera.ScreenToWorldPoint(touchPosition)))
		{
			ITouchable touchable = hit.GetComponent<ITouchable>();

			if (touchable != null && hit.transform.position.z < nearestZ)
			{
				nearest = touchable;
				nearestZ = hit.transform.position.z;
			}
		}

		return nearest;
	}

	bool isInBounds(ITouchable touchable, Vector2 touchPosition)
	{
		Collider2D collider = ((Component)touchable).GetComponent<Collider2D>();

		return System.Array.IndexOf(Physics2D.OverlapPointAll(thisCamera.ScreenToWorldPoint(touchPosition)), collider) >= 0;
	}
}
