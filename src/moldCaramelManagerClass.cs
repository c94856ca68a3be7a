/*
 * Guides placing three nuts on a nougat bar, then pouring caramel and chocolate over it, then
 * loads the fridge scene. Update polls the state string, and each branch checks whether the
 * dragged item's position lies inside the sprite bounds read in Start. Nut branches slide the nut
 * into a slot and bring in the next item straight away. Bowl branches blank the state and let a
 * tween completion (nextBowl, then doneScraping) set the next one. When globalScript.objectChosen
 * is "galaxy", Start skips to the caramel bowl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class moldCaramelManagerClass : MonoBehaviour {
	
	public instructionsTextClass instructionsText;
	
	// First draw the choco nougat bar
	public GameObject bar;

	// Object that is over the bar and moves up
	public GameObject spread;

	// Object that is over the bar and moves up
	public GameObject spread2;

	// Bowl with caramel that you need to grab and turn over the choco nougat
	public GameObject bowl;

	// Bowl with chocolate that you need to grab and turn over the choco nougat
	public GameObject bowl2;

	// Scraper
	public GameObject scraper;
	
	// Choco nougat nut
	public GameObject nut1;
	
	// Second nut
	public GameObject nut2;
	
	// Third nut
	public GameObject nut3;
	
	// Bowl's choco
	private GameObject bowlchoco;

	// Bowl's caramel
	private GameObject bowlcaramel;
	
	// To go to next scene
	private float countToNextScene;
	
	// State of the script
	private string state;
	
	// Bounds
	private Bounds thisBounds;

	// Use this for initialization
	void Start () {
	
		thisBounds = GetComponent<SpriteRenderer>().bounds;
		
		
		// nut1 is only animated in when it is assigned.
		if(nut1 != null) {
		
			LeanTween.moveX(nut1, 0f, 1f).setEaseOutQuad();
			nut1.transform.Rotate(Vector3.back * 90f);

		}
		
		// Get sprites
		bowlcaramel = bowl.transform.GetChild(0).GetChild(0).gameObject;		// Bowl of caramel
		// Both bowls need a first child with its own first child; these grandchildren are the
		// contents grown when each bowl tips.
		bowlchoco = bowl2.transform.GetChild(0).GetChild(0).gameObject;			// Bowl of choco
	

		if(nut1 != null) {
		
			LeanTween.rotateZ(nut1, 0f, 1f).setEaseOutQuad();

		}
		
		instructionsText.changeText("Place the nuts\non over the nougat bar!");
		// Default entry state; the galaxy check below overrides both it and the text set just
		// above.
		state = "waitingfornut1";
		
		// For "galaxy" the caramel bowl enters here, in the same way the nut3 branch brings it in.
		if(globalScript.objectChosen == "galaxy") {
			
			// Skip the first part if nuts are not needed
			state = "waitingforbowl";
		
			LeanTween.moveX(bowl, 0f, 1f).setEaseOutQuad();
			bowl.transform.Rotate(Vector3.back * 90f);
			
			LeanTween.rotateZ(bowl, 0f, 1f).setEaseOutQuad();
			
			instructionsText.changeText("Pour the Caramel\nover the nougat bar!");
			
		}
		
	}

	private void nextBowl() {

		state = "waitingforchocobowl";
		
		// The caramel bowl leaves to x = -20 and is destroyed there, while bowl2 enters tilted -90
		// degrees and swings upright.
		LeanTween.moveX(bowl, -20f, 1f).destroyOnComplete = true;
		
		LeanTween.moveX(bowl2, 0f, 1f).setEaseOutQuad();
		bowl2.transform.Rotate(Vector3.back * 90f);
		
		LeanTween.rotateZ(bowl2, 0f, 1f).setEaseOutQuad();
		
		instructionsText.changeText("Spread the Chocolate\nover the nougat bar!");
		
	}


	private void doneScraping() {

		// bowl2 leaves the same way the caramel bowl did in nextBowl.
		LeanTween.moveX(bowl2, -20f, 1f).destroyOnComplete = true;
		
		state = "done";
		instructionsText.changeText("Well Done!");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		// StateMachine
		

		if(state == "waitingfornut1") {
		
			// nut1
			Vector3 pos = nut1.transform.position;
			// The slots are 1 left of centre, centre, and 1 right. Each hit slides in the next
			// nut, so the nuts are placed in order.
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				nut1.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.move(nut1, new Vector2(transform.position.x - 1f, transform.position.y), 0.5f).setEaseOutQuad();
				state = "waitingfornut2";
				
				LeanTween.moveX(nut2, 0f, 1f).setEaseOutQuad();
				nut2.transform.Rotate(Vector3.back * 90f);
				
				LeanTween.rotateZ(nut2, 0f, 1f).setEaseOutQuad();
				
				
			}
			
			
		}
		
		else if(state == "waitingfornut2") {
			
			// nut2
			Vector3 pos = nut2.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				nut2.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.move(nut2, new Vector2(transform.position.x, transform.position.y), 0.5f).setEaseOutQuad();
				state = "waitingfornut3";
				
				LeanTween.moveX(nut3, 0f, 1f).setEaseOutQuad();
				nut3.transform.Rotate(Vector3.back * 90f);
				
				LeanTween.rotateZ(nut3, 0f, 1f).setEaseOutQuad();
				
			}
			
		}
		
		else if(state == "waitingfornut3") {
			
			// nut3
			Vector3 pos = nut3.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				nut3.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.move(nut3, new Vector2(transform.position.x + 1f, transform.position.y), 0.5f).setEaseOutQuad();
				// Placing nut3 leads into the same caramel-bowl entry that Start uses for galaxy.
				state = "waitingforbowl";
				
				LeanTween.moveX(bowl, 0f, 1f).setEaseOutQuad();
				bowl.transform.Rotate(Vector3.back * 90f);
				
				LeanTween.rotateZ(bowl, 0f, 1f).setEaseOutQuad();
				
				instructionsText.changeText("Pour the Caramel\nover the nougat bar!");
				
			}
			
		}
		
		
		else if(state == "waitingforbowl") {
			
			// Bowl
			Vector3 pos = bowl.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				// Blanked first so this runs once; nextBowl sets a new state when spread finishes,
				// 0.8 + 1 = 1.8 s after the drop.
				state = string.Empty;
				touchController.FocusObject = null;
				bowl.GetComponent<BoxCollider2D>().enabled = false;
				
				// Goes to 1 left and 3.6 above centre, then tips to 270 after 0.5 s.
				LeanTween.move(bowl, new Vector2(transform.position.x - 1f, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl, 270f, 0.5f).setEaseOutQuad().setDelay(0.5f);
				
				LeanTween.scale(bowlcaramel, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.5f);
				spread.SetActive(true);

				LeanTween.scale(spread, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.8f).setOnComplete(nextBowl);

								
			}
			
		}
		
		else if(state == "waitingforchocobowl") {
			
			// Bowl
			Vector3 pos = bowl2.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				state = string.Empty;
				touchController.FocusObject = null;
				bowl2.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.move(bowl2, new Vector2(transform.position.x - 1f, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl2, 270f, 0.5f).setEaseOutQuad().setDelay(0.5f);
				
				LeanTween.scale(bowlchoco, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.5f);
				spread2.SetActive(true);

				// spread2 reaching scale 1 calls doneScraping, which ends the sequence.
				LeanTween.scale(spread2, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.8f).setOnComplete(doneScraping);
				
				
			}
			
		}
		

		else if(state == "done") {
			
			// Two seconds after doneScraping, summed from Time.deltaTime, the fridge scene loads.
			countToNextScene += Time.deltaTime;
			if(countToNextScene > 2f) {
				SceneManager.LoadScene("chocolateFridgeScene");
			}
			
		}
		
	}
	
}
