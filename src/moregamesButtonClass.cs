/*
 * A touch button that plays its sound, shrinks to 0.8 scale and greys on touch start. It restores
 * its look when the touch leaves its bounds or ends, then opens globalScript.moreGamesMarketURL on
 * end. Every handler returns false.
 */
using UnityEngine;

public class moregamesButtonClass : MonoBehaviour, ITouchable {
	
	private float scale = 0.8f;
	private Vector3 baseScale;
	
	// Variables de la clase iTouch
	private bool mustFocus = true;
	public bool MustFocus { 
		set {}
		get {return mustFocus;}
	}
	
	// Void Touch Began
	public bool TouchBegan(Vector2 touchPosition) {
		
		GetComponent<AudioSource>().Play();
		
		// Saved on each touch start so TouchMoved and TouchEnded can restore it.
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
		
		Application.OpenURL(globalScript.moreGamesMarketURL);
		
		return false;
	}
	
}
