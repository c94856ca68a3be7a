/*
 * Runs a chocolate-and-marshmallow sequence over this sprite. The sequence goes chocolate bowl,
 * marshmallow, air tool, a second chocolate bowl, then the fridge scene. Update polls the state
 * string, and each branch waits until the dragged item's position lies inside the bounds read in
 * Start. It then plays LeanTween animations and blanks the state so the branch fires once. The
 * completion callback of the last tween sets the next state. bowlchoco is shared and is re-pointed
 * to the second bowl's contents in startSecondBowl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class bubbleManagerClass : MonoBehaviour {

	public instructionsTextClass instructionsText;
	
	// First draw the thing that contains the choco
	public GameObject top;
	
	// Second draw the thing that will be filled with choco
	public GameObject bottom;
	
	// Try to set this value from 1 (90 degres) to 2 (180 degrees)
	public float bowlScale;
	
	// Bowl with choco that you need to grab and turn over the bottom
	public GameObject bowl;
	
	// Bowl with choco that you need to grab and turn over the top
	public GameObject bowl2;
		
	// Air maker to do some bubbles !
	public GameObject airmaker;
	
	// Bubbles
	public GameObject bubbles;
	
	// Marshmallow stuff
	public GameObject fluff;
	
	// Bubbles marks alternate sprite
	public Sprite bubblesAlternate;
	
	// Bowl's choco
	private GameObject bowlchoco;
	
	// To go to next scene
	private float countToNextScene;
	
	// State of the script
	private string state;
	
	// Bounds
	private Bounds thisBounds;

	// Use this for initialization
	void Start () {
		
		// If not specified
		if(bowlScale == 0f) { bowlScale = 1f; }

		// Bounds are read once here, so the target area stays where the sprite was at start, and
		// every Update branch tests against it.
		thisBounds = GetComponent<SpriteRenderer>().bounds;
		
		// Setup the first bowl of choco!
		LeanTween.moveX(bowl, 0f, 1f).setEaseOutQuad();
		// The bowl is turned -90 degrees about Z. The rotateZ tween below swings it back to 0
		// while moveX slides it to x = 0, so it enters tilted and lands upright.
		bowl.transform.Rotate(Vector3.back * 90f);
		
		// Assumes the bowl's first child has a first child of its own; that grandchild is the
		// chocolate grown when the bowl tips.
		bowlchoco = bowl.transform.GetChild(0).GetChild(0).gameObject;			// Bowl of choco, so we can access it later

		LeanTween.rotateZ(bowl, 0f, 1f).setEaseOutQuad();
		
		instructionsText.changeText("Spread the Chocolate\non the mold!");
		
		state = "waitingforbowl";
		
	}
	
	private void startPouringBubbles() {
		
		// Set before the tweens so Update starts watching the fluff at once. The bowl slides to x
		// = -20 and is destroyed on arrival.
		state = "waitingForFluff";
		
		LeanTween.moveX(bowl, -20f, 1f).destroyOnComplete = true;
		
		fluff.SetActive(true);
		LeanTween.moveX(fluff, 0f, 1f).setEaseOutQuad();
		fluff.transform.Rotate(Vector3.back * 90f);
		
		LeanTween.rotateZ(fluff, 0f, 1f).setEaseOutQuad();
		
		top.SetActive(true);
		
		instructionsText.changeText("Pour the marshmallow\non the chocolate!");
		
	}

	private void doneScraping() {
		
		state = "done";
		instructionsText.changeText("Well Done!");
		
	}
	
	private void startSecondBowl() {
		
		bowl2.SetActive(true);
		
		LeanTween.moveX(bowl2, 0f, 1f).setEaseOutQuad();
		bowl2.transform.Rotate(Vector3.back * 90f);
		
		// Get the bowl with choco, so we can manipulate later
		bowlchoco = bowl2.transform.GetChild(0).GetChild(0).gameObject;
		
		LeanTween.rotateZ(bowl2, 0f, 1f).setEaseOutQuad();
		
		instructionsText.changeText("Spread another layer\nof Chocolate!");
		
		state = "waitingforbowl2";
		
	}
	
	private void startAirMaker() {
		
		state = "waitingForAir";
		
		airmaker.SetActive(true);
		
		LeanTween.moveX(airmaker, 0f, 1f).setEaseOutQuad();
		airmaker.transform.Rotate(Vector3.back * 90f);
		
		LeanTween.rotateZ(airmaker, -90f, 1f).setEaseOutQuad();
		
		instructionsText.changeText("Use the tool to\nmake some bubbles!");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// StateMachine

		if(state == "waitingforbowl") {
			
			// Bowl
			Vector3 pos = bowl.transform.position;
			// The Vector2 becomes a Vector3 with z = 0 for Contains, so only x and y are compared.
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				// Drops touch focus and turns off the collider before the scripted tweens below
				// take over the bowl.
				touchController.FocusObject = null;
				bowl.GetComponent<BoxCollider2D>().enabled = false;
				
				
				// Goes to 1 left and 3.6 above centre, then tips to 270 after 0.5 s. The chocolate
				// grows to scale 1 from 0.5 s, and the bottom grows from 0.8 s.
				LeanTween.move(bowl, new Vector2(transform.position.x - 1f, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl, 270f, 0.5f).setEaseOutQuad().setDelay(0.5f);
				
				LeanTween.scale(bowlchoco, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.5f);
				bottom.SetActive(true);
				
				// The bottom finishes at 0.8 + 1 = 1.8 s, and that completion calls
				// startPouringBubbles.
				LeanTween.scale(bottom, new Vector2(bowlScale, bowlScale), 1f).setEaseOutQuad().setDelay(0.8f).setOnComplete(startPouringBubbles);

				// Blanking the state keeps this branch from firing again while the tweens run.
				state = string.Empty;
				
				
			}
			
		}
			
		else if(state == "waitingForFluff") {
			
			// Fluff
			Vector3 pos = fluff.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				fluff.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.rotateZ(fluff, 120f, 0.5f).setEaseOutQuad();
				
				LeanTween.move(fluff, new Vector2(transform.position.x - 2.5f, transform.position.y + 1f), 1f);
				// Three tweens share one object: a 1 s move left of centre, a slide to +3 at 1.4
				// s, then off to +8 at 1.9 s, whose end calls startAirMaker.
				LeanTween.moveX(fluff, transform.position.x + 3f, 0.5f).setDelay(1.4f);
				LeanTween.moveX(fluff, transform.position.x + 8f, 0.25f).setDelay(1.9f).setOnComplete(startAirMaker);
				
				float counter = 0f;
				// Children 0 to 9 appear in two waves of five. For i = 0 to 4 the delays are 1.5,
				// 1.6, 1.7, 1.8 and 1.9 s. The counter resets after i = 4, so i = 5 to 9 repeat
				// 1.5 to 1.9 s.
				for(int i = 0; i < 10; i++) {
					
					GameObject thisBubble = bubbles.transform.GetChild(i).gameObject;
					thisBubble.SetActive(true);
					
					LeanTween.scale(thisBubble, new Vector2(1.2f, 1.2f), 0.25f).setDelay(1.5f + counter);
					
					counter += .1f;
					if(i == 4) {
						counter = 0f;
					}
					
				}
				
				state = string.Empty;
		
			}
			
		}
		
		else if(state == "waitingForAir") {
			
			// Airmaker
			Vector3 pos = airmaker.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				airmaker.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.rotateZ(airmaker, 120f, 0.5f).setEaseOutQuad();
				
				LeanTween.move(airmaker, new Vector2(transform.position.x - 2.5f, transform.position.y + 1.5f), 1f);
				LeanTween.moveX(airmaker, transform.position.x + 3f, 0.5f).setDelay(1.4f);
				LeanTween.moveX(airmaker, transform.position.x + 8f, 0.25f).setDelay(1.9f).setOnComplete(startSecondBowl);
				
				float counter = 0f;
				// Children 10 to 19 use the same two-wave timing but fade alpha to 1, so bubbles
				// needs at least 20 children.
				for(int i = 10; i < 20; i++) {
					
					GameObject thisBubble = bubbles.transform.GetChild(i).gameObject;
					thisBubble.SetActive(true);
					
					LeanTween.alpha(thisBubble, 1f, 0.25f).setDelay(1.5f + counter);
					counter += .1f;
					if(i == 10 + 4) {
						counter = 0f;
					}
				}
				
				state = string.Empty;
				
			}
		
		}
		
		else if(state == "waitingforbowl2") {
			
			// Bowl 2
			Vector3 pos = bowl2.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				bowl2.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.move(bowl2, new Vector2(transform.position.x - 1f, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl2, 270f, 0.5f).setEaseOutQuad().setDelay(0.5f);
				
				LeanTween.scale(bowlchoco, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.5f);
				
				top.SetActive(true);
				
				// doneScraping sets the done state once top reaches bowlScale.
				LeanTween.scale(top, new Vector2(bowlScale, bowlScale), 1f).setEaseOutQuad().setDelay(0.8f).setOnComplete(doneScraping);
				
				state = string.Empty;
				
				
			}
			
		}
		
		else if(state == "waitingforscraper") {
			
			// Scraper
			Vector3 pos = airmaker.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				state = string.Empty;
				
				touchController.FocusObject = null;
				airmaker.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.rotateZ(airmaker, 0f, 0.5f).setEaseOutQuad();
				
				LeanTween.move(airmaker, new Vector2(transform.position.x - 3f, transform.position.y), 1f);
				LeanTween.moveX(airmaker, 3f, 1f).setDelay(1f);
				LeanTween.moveX(airmaker, airmaker.transform.position.x + 1.5f, 0.4f).setDelay(1.4f);
				LeanTween.scaleX(airmaker, 0.0001f, 0.4f).setDelay(1.4f).setOnComplete(doneScraping);
				
			}
			
		}

		else if(state == "done") {
			
			// Time.deltaTime sums frame durations, so the fridge scene loads about 2 seconds after
			// doneScraping.
			countToNextScene += Time.deltaTime;
			if(countToNextScene > 2f) {

				// Change to next scene															
				SceneManager.LoadScene("chocolateFridgeScene");
				
				
			}
			
		}
		
	}
	
}
