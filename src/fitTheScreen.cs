using UnityEngine;

public class fitTheScreen : MonoBehaviour {

	public bool fitH;
	public bool fitW;
	void Start () {
	
		// Retrieve our sprite renderer.
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		
		// If the sprite renderer does not exist, then exit.
		if (spriteRenderer == null)	{
			// Without a SpriteRenderer the object keeps its scale unchanged.
			return;
		}
		
		// Get the world size of the sprite
		float spriteWidth = spriteRenderer.sprite.bounds.size.x;
		float spriteHeight = spriteRenderer.sprite.bounds.size.y;

		// Get the camera height/width
		float camHeight = Camera.main.orthographicSize * 2.0f;
		// The width comes from the screen aspect: size 5 gives height 10, and at 1920x1080 the
		// width is 10 / 1080 * 1920, about 17.78.
		float camWidth = camHeight / Screen.height * Screen.width;
		
		// Scale the desired axis to fit the screen
		
		if (fitW) {
			Vector3 scale = transform.localScale;
			// This sets the scale rather than multiplying it, from the unscaled sprite size. A
			// 4-unit-wide sprite gets scale 4.44 at that width, whatever its scale was before.
			scale.x = camWidth / spriteWidth;
			transform.localScale = scale;
		}

		if (fitH) {
			Vector3 scale = transform.localScale;
			scale.y = camHeight / spriteHeight;
			transform.localScale = scale;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
