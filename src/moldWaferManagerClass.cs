/*
 * Drives a wafer-bar mold scene as a string state machine: four wafers are dropped into the mold
 * one after another, then a chocolate bowl is poured and a scraper sweeps the mold. Update checks
 * only the item that state names. When that item's position falls inside this object's sprite
 * bounds, it clears touchController.FocusObject, disables the item's collider and tweens the item
 * into place. For the wafers it then advances state directly; for the bowl and scraper it clears
 * state and lets a tween callback advance it. After state reaches "done", Update waits two seconds
 * and loads chocolateFridgeScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class moldWaferManagerClass : MonoBehaviour
{
	//	SETUP FOR MAKING BAR
	public instructionsTextClass instructionsText;
	public GameObject bar;
	public GameObject spread;
	public GameObject bowl;
	public GameObject scraper;
	public GameObject nut1,nut2,nut3,nut4;

	// Use this for initialization
	void Start()
	{
		// The bounds are captured once, so the drop zone is where the sprite was at start.
		thisBounds = GetComponent<SpriteRenderer>().bounds;

		// Entrance Tween For The First Wafer
		LeanTween.moveX(nut1, 0, 1).setEaseOutQuad();
		nut1.transform.Rotate(Vector3.back * 90);
		// There is only one bowl here. Its first child's first child is the object grown during
		// the pour, so the bowl must keep that nesting.
		bowlchoco = bowl.transform.GetChild(0).GetChild(0).gameObject;
		LeanTween.rotateZ(nut1, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Place the wafers\nin the mold!");
		state = "waitingfornut1";

	}

	void startScraping()
	{
		state = "waitingforscraper";

		// Exit Tween For Bowl
		LeanTween.moveX(bowl, -20, 1).destroyOnComplete = true;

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

	float countToNextScene;
	// Update is called once per frame
	void Update()
	{

		if (state == "waitingfornut1")
		{
			Vector3 itemPosition = nut1.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				nut1.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(nut1, new Vector2(transform.position.x, transform.position.y - 0.7f), 0.5f).setEaseOutQuad();

				// Each wafer lands at its own offset from the mold center: y offsets of -0.7,
				// -0.28, +0.24 and +0.66 for wafers one to four. State advances at once rather
				// than through a callback, so the next wafer slides in while this one is still
				// moving.
				state = "waitingfornut2";

				// Entrance Tween For The Next Wafer
				LeanTween.moveX(nut2, 0, 1).setEaseOutQuad();
				nut2.transform.Rotate(Vector3.back * 90);
				LeanTween.rotateZ(nut2, 0, 1).setEaseOutQuad();

			}
		}
		else if (state == "waitingfornut2")
		{
			Vector3 itemPosition = nut2.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				nut2.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(nut2, new Vector2(transform.position.x, transform.position.y - 0.28f), 0.5f).setEaseOutQuad();
				state = "waitingfornut3";

				// Entrance Tween For The Next Wafer
				LeanTween.moveX(nut3, 0, 1).setEaseOutQuad();
				nut3.transform.Rotate(Vector3.back * 90);
				LeanTween.rotateZ(nut3, 0, 1).setEaseOutQuad();

			}
		}
		else if (state == "waitingfornut3")
		{
			Vector3 itemPosition = nut3.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				nut3.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(nut3, new Vector2(transform.position.x, transform.position.y + 0.24f), 0.5f).setEaseOutQuad();
				state = "waitingfornut4";

				// Entrance Tween For The Next Wafer
				LeanTween.moveX(nut4, 0, 1).setEaseOutQuad();
				nut4.transform.Rotate(Vector3.back * 90);
				LeanTween.rotateZ(nut4, 0, 1).setEaseOutQuad();

			}
		}
		else if (state == "waitingfornut4")
		{
			Vector3 itemPosition = nut4.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				nut4.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(nut4, new Vector2(transform.position.x, transform.position.y + 0.66f), 0.5f).setEaseOutQuad();
				// After the fourth wafer the bowl enters, using the same quarter-turn entrance as
				// the wafers.
				state = "waitingforbowl";

				// Entrance Tween For The Bowl
				LeanTween.moveX(bowl, 0, 1).setEaseOutQuad();
				bowl.transform.Rotate(Vector3.back * 90);
				LeanTween.rotateZ(bowl, 0, 1).setEaseOutQuad();
				instructionsText.changeText("Pour the Chocolate\nover the mold!");

			}
		}
		else if (state == "waitingforbowl")
		{
			Vector3 itemPosition = bowl.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				bowl.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(bowl, new Vector2(transform.position.x - 1, transform.position.y + 3.6f), 0.5f).setEaseOutQuad();
				LeanTween.rotateZ(bowl, 270, 0.5f).setEaseOutQuad().setDelay(0.5f);
				LeanTween.scale(bowlchoco, new Vector2(1, 1), 1).setEaseOutQuad().setDelay(0.5f);

				spread.SetActive(true);
				// The spread grows to 0.9 by 0.85 rather than to a uniform scale, and
				// startScraping fires when it finishes at 1.8 s.
				LeanTween.scale(spread, new Vector2(0.9f, 0.85f), 1).setEaseOutQuad().setDelay(0.8f)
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
				// State is cleared first so the scraper is not checked again while its two-second
				// sweep plays.
				state = "";
				touchController.FocusObject = null;
				scraper.GetComponent<BoxCollider2D>().enabled = false;

				LeanTween.rotateZ(scraper, 0, 0.5f).setEaseOutQuad();
				LeanTween.move(scraper, new Vector2(transform.position.x - 3f, transform.position.y), 1);

				LeanTween.moveX(scraper, 3, 1).setDelay(1);

				LeanTween.moveX(spread, spread.transform.position.x + 1.5f, 0.4f).setDelay(1.4f);
				// doneScraping runs once the spread has shrunk to near-zero width at 1.8 s, before
				// the scraper ends its slide to x = 3 at 2 s.
				LeanTween.scaleX(spread, 0.0001f, 0.4f).setDelay(1.4f).setOnComplete(doneScraping);

			}
		}
		else if (state == "done")
		{
			countToNextScene += Time.deltaTime;
			if (countToNextScene > 2)
			{
				SceneManager.LoadScene("chocolateFridgeScene");
			}
		}

	}

}
