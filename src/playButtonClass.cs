/*
 * A touch button that shrinks to 0.8 scale, greys and plays its sound on touch start. On touch end
 * it restores its look, clears touchController.FocusObject and loads the scene in nextSceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playButtonClass : MonoBehaviour, ITouchable {

	private float scale = 0.8f;
	private Vector3 baseScale;

	// Name of the scene to load
	public string nextSceneName;
	
	// Variables de la clase iTouch
	private bool mustFocus = true;
	/// <summary>
	/// The setter ignores writes, so MustFocus always reads true.
	/// </summary>
	public bool MustFocus { 
		set {}
		get {return mustFocus;}
	}
	
	// Void Touch Began
	public bool TouchBegan(Vector2 touchPosition) {
		
		baseScale = transform.localScale;
		transform.localScale = new Vector3(baseScale.x * scale, baseScale.y * scale, baseScale.z);
		GetComponent<Renderer>().material.color = new Color(0.7f, 0.7f, 0.7f);

		GetComponent<AudioSource>().Play();
		
		return false;
		
	}
	
	// Void Touch Move
	public bool TouchMoved(Vector2 touchPosition, bool isInBounds) {
		
		// Dragging out of bounds resets the look and drops focus.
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
		
		// nextSceneName must name a scene included in the build for LoadScene to find it.
		SceneManager.LoadScene(nextSceneName);

		return false;
	}
	
}
