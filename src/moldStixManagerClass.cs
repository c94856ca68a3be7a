/*
 * Runs a three-step mold scene as a string state machine: first the caramel bowl, then the
 * chocolate bowl, then the scraper must be dragged until its position falls inside this object's
 * sprite bounds. Update checks only the item that the current state names. On a hit it clears
 * state so the check cannot fire again, disables that item's collider and starts LeanTween
 * animations. A completion callback (nextBowl, startScraping or doneScraping) then sets the next
 * state and the instruction text. Once state is "done", Update counts two seconds and loads
 * chocolateFridgeScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class moldStixManagerClass : MonoBehaviour
{
	//	SETUP FOR MAKING BAR
	public instructionsTextClass instructionsText;
	public GameObject bar;
	public GameObject spread;
	public GameObject spread2;
	public GameObject bowl;
	public GameObject bowl2;
	public GameObject scraper;

	// Use this for initialization
	void Start()
	{
		// The bounds are read once here, so the drop zone stays where the sprite was at start even
		// if this object later moves.
		thisBounds = GetComponent<SpriteRenderer>().bounds;

		// Entrance Tween For The Bowl
		LeanTween.moveX(bowl, 0, 1).setEaseOutQuad();
		// The bowl starts tilted a quarter turn and rotates back to 0 while it slides to x = 0
		// over one second.
		bowl.transform.Rotate(Vector3.back * 90);
        // bowlcaramel and bowlchoco are the first child's first child of each bowl, and the pour
        // steps in Update grow them to unit scale, so each bowl must keep that nesting.
        bowlcaramel = bowl.transform.GetChild(0).GetChild(0).gameObject;
        bowlchoco = bowl2.transform.GetChild(0).GetChild(0).gameObject;
		LeanTween.rotateZ(bowl, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Spread the Caramel\non the mold!");
		state = "waitingforbowl";

	}

	//	BOWL TO BOWL
	void nextBowl()
	{
		state = "waitingforchocobowl";

		// Exit Tween For Bowl
		LeanTween.moveX(bowl, -20, 1).destroyOnComplete = true;

		scraper.SetActive(true);

		LeanTween.moveX(bowl2, 0, 1).setEaseOutQuad();
		bowl2.transform.Rotate(Vector3.back * 90);
		LeanTween.rotateZ(bowl2, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Spread the Chocolate\non the mold!");
	}
	void startScraping() {
		state = "waitingforscraper";

		// Exit Tween For Bowl
		LeanTween.moveX(bowl2, -20, 1).destroyOnComplete = true;

		scraper.SetActive(true);

		LeanTween.moveX(scraper, 0, 1).setEaseOutQuad();
		scraper.transform.Rotate(Vector3.back * 90);
		LeanTween.rotateZ(scraper, -90, 1).setEaseOutQuad();

		bar.SetActive(true);

		instructionsText.changeText("Scrape the Chocolate\nfrom the mold!");
	}
	void doneScraping()
	{
		state = "done";
		instructionsText.changeText("Well Done!");
	}


	string state;
	Bounds thisBounds;

	GameObject bowlchoco;
	GameObject bowlcaramel;

	float countToNextScene;
	// Update is called once per frame
	void Update()
	{

		if (state == "waitingforbowl")
		{
			Vector3 itemPosition = bowl.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			// The Vector2 widens to a Vector3 with z = 0, so the item's own z plays no part in
			// this test.
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				bowl.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
                LeanTween.move(bowl, new Vector2(transform.position.x - 1, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				// Pour timeline: the bowl reaches its spot above the mold at 0.5 s, tips to 270
				// degrees by 1.0 s, and the spread grows to scale 2 from 0.8 s to 1.8 s, when
				// nextBowl runs.
				LeanTween.rotateZ(bowl, 270, 0.5f).setEaseOutQuad().setDelay(0.5f);
                LeanTween.scale(bowlcaramel, new Vector2(1, 1), 1).setEaseOutQuad().setDelay(0.5f);

				spread.SetActive(true);
				LeanTween.scale(spread, new Vector2(2, 2), 1).setEaseOutQuad().setDelay(0.8f)
					   .setOnComplete(nextBowl);

				state = "";
			}
		}
		if (state == "waitingforchocobowl") {
			Vector3 itemPosition = bowl2.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				bowl2.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(bowl2, new Vector2(transform.position.x - 1, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl2, 270, 0.5f).setEaseOutQuad().setDelay(0.5f);
				LeanTween.scale(bowlchoco, new Vector2(1, 1), 1).setEaseOutQuad().setDelay(0.5f);

				spread2.SetActive(true);
				LeanTween.scale(spread2, new Vector2(2, 2), 1).setEaseOutQuad().setDelay(0.8f)
					   .setOnComplete(startScraping);

				state = "";
			}
		}
		else if (state == "waitingforscraper")
		{
			Vector3 itemPosition = scraper.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				state = "";
				touchController.FocusObject = null;
				scraper.GetComponent<BoxCollider2D>().enabled = false;

				LeanTween.rotateZ(scraper, 0, 0.5f).setEaseOutQuad();
				LeanTween.move(scraper, new Vector2(transform.position.x - 3f, transform.position.y), 1);

				LeanTween.moveX(scraper, 3, 1).setDelay(1);

				LeanTween.moveX(spread, spread.transform.position.x + 1.5f, 0.4f).setDelay(1.4f);
				// Both spreads finish at 1.8 s and each one calls doneScraping, so it runs twice
				// with the same state and text.
				LeanTween.scaleX(spread, 0.0001f, 0.4f).setDelay(1.4f).setOnComplete(doneScraping);
				LeanTween.moveX(spread2, spread2.transform.position.x + 1.5f, 0.4f).setDelay(1.4f);
				LeanTween.scaleX(spread2, 0.0001f, 0.4f).setDelay(1.4f).setOnComplete(doneScraping);

			}
		}
		else if (state == "done")
		{
			// Time builds up only while state is "done", so the scene loads just over 2 seconds
			// after doneScraping.
			countToNextScene += Time.deltaTime;
			if (countToNextScene > 2)
			{
				SceneManager.LoadScene("chocolateFridgeScene");
			}
		}

	}

}
