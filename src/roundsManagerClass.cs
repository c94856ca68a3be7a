/*
 * Runs a layered mold scene: a chocolate bowl pours the bottom layers, the fluff object pours the
 * middle layers, and a second bowl pours the top layers. Update checks only the object named by
 * state. Once that object's position falls inside this object's sprite bounds, Update disables its
 * collider, clears state and starts tweens. A callback on one tween per step (startPouringBubbles,
 * startSecondBowl, doneScraping) sets the next state. The shared bowlchoco field is reassigned
 * between bowls, so the same pour steps grow whichever bowl is current. In the "done" state Update
 * waits two seconds and loads chocolateFridgeScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class roundsManagerClass : MonoBehaviour
{
	//	SETUP FOR MAKING BAR
	public instructionsTextClass instructionsText;
	public GameObject top1,top2;
	public GameObject bottom1,bottom2;
	public GameObject middle1,middle2;
	public GameObject bowl,bowl2;
	public GameObject fluff;

	public float bowlScale;

	public Sprite bubblesAlternate;

	// Use this for initialization
	void Start()
	{
		// A bowlScale left at 0 would shrink the layers to nothing, so it falls back to 1.
		if (bowlScale == 0) { bowlScale = 1; }

		thisBounds = GetComponent<SpriteRenderer>().bounds;

		// Entrance Tween For The Bowl
		LeanTween.moveX(bowl, 0, 1).setEaseOutQuad();
		bowl.transform.Rotate(Vector3.back * 90);
		bowlchoco = bowl.transform.GetChild(0).GetChild(0).gameObject;
		LeanTween.rotateZ(bowl, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Spread the Chocolate\non the mold!");
		state = "waitingforbowl";

	}

	//	BOWL TO BOWL
	void startPouringBubbles()
	{
		state = "waitingForFluff";

		// Exit Tween For Bowl
		LeanTween.moveX(bowl, -20, 1).destroyOnComplete = true;

		fluff.SetActive(true);

		LeanTween.moveX(fluff, 0, 1).setEaseOutQuad();
		fluff.transform.Rotate(Vector3.back * 90);
		LeanTween.rotateZ(fluff, 0, 1).setEaseOutQuad();


		middle1.SetActive(true);
		middle2.SetActive(true);

		instructionsText.changeText("Pour the Peanut Butter\non the chocolate!");
	}
	void doneScraping()
	{
		state = "done";
		instructionsText.changeText("Well Done!");
	}
	void startSecondBowl()
	{
		bowl2.SetActive(true);
		LeanTween.moveX(bowl2, 0, 1).setEaseOutQuad();
		bowl2.transform.Rotate(Vector3.back * 90);
		// Points bowlchoco at bowl2's first child's first child, so the waitingforbowl2 step grows
		// this bowl's object and not the first bowl's.
		bowlchoco = bowl2.transform.GetChild(0).GetChild(0).gameObject;
		LeanTween.rotateZ(bowl2, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Spread another layer\nof Chocolate!");
		state = "waitingforbowl2";
	}


	string state;
	Bounds thisBounds;

	GameObject bowlchoco;

	float countToNextScene;
	// Update is called once per frame
	void Update()
	{

		if (state == "waitingforbowl")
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

				bottom1.SetActive(true);
				// Both bottom layers grow to bowlScale together from 0.8 s to 1.8 s. Only bottom1
				// carries the callback, so startPouringBubbles runs once.
				LeanTween.scale(bottom1, new Vector2(bowlScale, bowlScale), 1).setEaseOutQuad().setDelay(0.8f)
					   .setOnComplete(startPouringBubbles);

				bottom2.SetActive(true);
				LeanTween.scale(bottom2, new Vector2(bowlScale, bowlScale), 1).setEaseOutQuad().setDelay(0.8f);

				state = "";
			}
		}
		//	BOWL TO BOWL
		else if (state == "waitingForFluff")
		{
			Vector3 itemPosition = fluff.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				fluff.GetComponent<BoxCollider2D>().enabled = false;

				LeanTween.rotateZ(fluff, 120, 0.5f).setEaseOutQuad();
				LeanTween.move(fluff, new Vector2(transform.position.x - 2.5f, transform.position.y + 1), 1);

				// Fluff timeline: it tilts to 120 degrees and moves over the mold in 1 s. It then
				// slides to x + 3 from 1.4 s and off to x + 8 from 1.9 s, calling startSecondBowl
				// at 2.15 s. The middle layers grow in at 1.6 s and 1.8 s during the slide.
				LeanTween.moveX(fluff, transform.position.x + 3, 0.5f).setDelay(1.4f);
				LeanTween.moveX(fluff, transform.position.x + 8, 0.25f).setDelay(1.9f).setOnComplete(startSecondBowl);


				middle1.SetActive(true);
				LeanTween.scale(middle1, new Vector2(1, 1), 0.25f).setDelay(1.6f);
				middle2.SetActive(true);
				LeanTween.scale(middle2, new Vector2(1, 1), 0.25f).setDelay(1.8f);

				state = "";
			}
		}
		//	BOWL TO BOWL
		else if (state == "waitingforbowl2")
		{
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

				top1.SetActive(true);
				// Only top1 triggers doneScraping; top2 grows alongside it with no callback.
				LeanTween.scale(top1, new Vector2(bowlScale, bowlScale), 1).setEaseOutQuad().setDelay(0.8f)
					   .setOnComplete(doneScraping);

				top2.SetActive(true);
				LeanTween.scale(top2, new Vector2(bowlScale, bowlScale), 1).setEaseOutQuad().setDelay(0.8f);

				state = "";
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
