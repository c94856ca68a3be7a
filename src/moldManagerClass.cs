using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives the plain bar: pour chocolate into the mold, scrape the excess, then load the fridge
/// scene.
/// </summary>
public class moldManagerClass : MonoBehaviour {

	public instructionsTextClass instructionsText;
	
	// First draw the thing that contains the choco
	public GameObject bar;
	
	// Try to set this value from 1 (90 degres) to 2 (180 degrees)
	public float bowlScale;

	// Object that is over the bar and moves up
	public GameObject spread;

	// Bowl with choco that you need to grab and turn over the choco mold
	public GameObject bowl;

	// Scraper
	public GameObject scraper;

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

		// Bounds taken once in Start and used as the drop zone for both steps.
		thisBounds = GetComponent<SpriteRenderer>().bounds;
		
		// Setup the first bowl of choco!
		LeanTween.moveX(bowl, 0f, 1f).setEaseOutQuad();
		bowl.transform.Rotate(Vector3.back * 90f);
		
		// The bowl's inner chocolate sprite, scaled up during the pour.
		bowlchoco = bowl.transform.GetChild(0).GetChild(0).gameObject;			// Bowl of choco, so we can access it later

		LeanTween.rotateZ(bowl, 0f, 1f).setEaseOutQuad();
		
		instructionsText.changeText("Spread the Chocolate\non the mold!");
		
		state = "waitingforbowl";
		
	}
	
	private void startScraping() {
		
		// Set before the scraper has arrived, so it can be dropped mid slide-in.
		state = "waitingforscraper";
		
		// Bowl slides to x = −20 and is destroyed; nothing reads it afterwards.
		LeanTween.moveX(bowl, -20f, 1f).destroyOnComplete = true;
		
		scraper.SetActive(true);
		LeanTween.moveX(scraper, 0f, 1f).setEaseOutQuad();
		scraper.transform.Rotate(Vector3.back * 90f);
		
		LeanTween.rotateZ(scraper, -90f, 1f).setEaseOutQuad();
		
		bar.SetActive(true);
		
		instructionsText.changeText("Scrape the Chocolate\nfrom the mold!");
		
	}

	private void doneScraping() {
		
		state = "done";
		instructionsText.changeText("Well Done!");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// StateMachine

		if(state == "waitingforbowl") {
			
			// Bowl
			Vector3 pos = bowl.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				touchController.FocusObject = null;
				bowl.GetComponent<BoxCollider2D>().enabled = false;
				
				
				LeanTween.move(bowl, new Vector2(transform.position.x - 1f, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl, 270f, 0.5f).setEaseOutQuad().setDelay(0.5f);
				
				LeanTween.scale(bowlchoco, new Vector2(1f, 1f), 1f).setEaseOutQuad().setDelay(0.5f);
				spread.SetActive(true);
				
				// spread grows to bowlScale, which defaults to 1 when left at 0; startScraping
				// runs at about 1.8 s.
				LeanTween.scale(spread, new Vector2(bowlScale, bowlScale), 1f).setEaseOutQuad().setDelay(0.8f).setOnComplete(startScraping);

				// Cleared so this trigger fires once while the tweens run.
				state = string.Empty;
				
				
			}
			
		}
			
		
		else if(state == "waitingforscraper") {
			
			// Scraper
			Vector3 pos = scraper.transform.position;
			if(thisBounds.Contains(new Vector2(pos.x, pos.y))) {
				
				// Cleared first so the scrape starts only once.
				state = string.Empty;
				
				touchController.FocusObject = null;
				scraper.GetComponent<BoxCollider2D>().enabled = false;
				
				LeanTween.rotateZ(scraper, 0f, 0.5f).setEaseOutQuad();
				
				// Scraper straightens and moves left of the mold (−3 on x) by 1 s, then sweeps to
				// world x = 3 from 1 s to 2 s.
				LeanTween.move(scraper, new Vector2(transform.position.x - 3f, transform.position.y), 1f);
				LeanTween.moveX(scraper, 3f, 1f).setDelay(1f);
				// At 1.4 s the spread shifts 1.5 right of its current x while flattening to almost
				// no width; doneScraping fires at 1.8 s.
				LeanTween.moveX(spread, spread.transform.position.x + 1.5f, 0.4f).setDelay(1.4f);
				LeanTween.scaleX(spread, 0.0001f, 0.4f).setDelay(1.4f).setOnComplete(doneScraping);
				
			}
			
		}
		
		else if(state == "done") {
			
			// Loads the fridge scene about 2 s after the done state begins.
			countToNextScene += Time.deltaTime;
			if(countToNextScene > 2f) {

				SceneManager.LoadScene("chocolateFridgeScene");
				
			}
			
		}
		
	}
	
}
