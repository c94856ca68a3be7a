/*
 * A touch button with the same press feedback as the other buttons. On touch end it asks the
 * iAPSystem on the main camera to restore purchases.
 */
using UnityEngine;

public class restoreButtonClass : MonoBehaviour, ITouchable {
	
	private float scale = 0.8f;
	private Vector3 baseScale;

	private iAPSystem iap;
	
	// Variables de la clase iTouch
	private bool mustFocus = true;
	public bool MustFocus { 
		set {}
		get {return mustFocus;}
	}

	void Start( ) {
	
		// Looked up once from Camera.main, so the main camera must carry an iAPSystem before
		// TouchEnded runs.
		iap = Camera.main.GetComponent<iAPSystem>();
	
	}
	
	// Void Touch Began
	public bool TouchBegan(Vector2 touchPosition) {
		
		GetComponent<AudioSource>().Play();
		
		// The current scale is remembered before shrinking by 0.8 so both release paths can put it
		// back.
		baseScale = transform.localScale;
		transform.localScale = new Vector3(baseScale.x * scale, baseScale.y * scale, baseScale.z);
		
		GetComponent<Renderer>().material.color = new Color(0.7f, 0.7f, 0.7f);

		return false;
		
	}
	
	// Void Touch Move
	public bool TouchMoved(Vector2 touchPosition, bool isInBounds) {
		
		if(!isInBounds) {
		
			transform.localScale = baseScale;
			GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
			
			touchController.FocusObject = null;
			
		}
		
		return false;
	}
	
	// Void Touch Ended
	public bool TouchEnded(Vector2 touchPosition) {
		
		transform.localScale = baseScale;
		GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
		
		touchController.FocusObject = null;
		
		iap.RestorePurchases();

		return false;
	}
	
}
