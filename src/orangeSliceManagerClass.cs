/*
 * Runs a two-cut orange scene: a first knife halves the orange, then a second knife dices it, each
 * triggered when the dragged knife's position enters this object's sprite bounds. On a hit, Update
 * clears state, disables that knife's collider and schedules a timed chain of LeanTween moves. The
 * last callback in each chain (knife1Done, then doneScraping) moves the scene to the next state.
 * When state is "done", Update waits two seconds and loads chocolateMixScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class orangeSliceManagerClass : MonoBehaviour
{
	//	SETUP FOR MAKING BAR
	public instructionsTextClass instructionsText;
	public GameObject knife1, knife2;
	public GameObject halfOrange;
	public GameObject dicedOrange;

	// Use this for initialization
	void Start()
	{
		// The bounds are taken once in Start, so the later alpha fade of this object does not
		// change the drop zone.
		thisBounds = GetComponent<SpriteRenderer>().bounds;

		// Entrance Tween For The Knife
		LeanTween.moveX(knife1, 0, 1).setEaseOutQuad();
		knife1.transform.Rotate(Vector3.back * 90);
		LeanTween.rotateZ(knife1, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Slice the orange\nin half!");
		state = "waitingforknife1";

	}

	void knife1Done()
	{
		// knife1 is sent off-screen and destroyed once the tween completes, so no later step may
		// reference it.
		LeanTween.moveX(knife1, -20, 0.5f).destroyOnComplete = true;
		LeanTween.moveX(knife2, 0, 1).setEaseOutQuad();
		knife2.transform.Rotate(Vector3.back * 90);
		LeanTween.rotateZ(knife2, 0, 1).setEaseOutQuad();

		instructionsText.changeText("Dice the orange!");
		state = "waitingforknife2";
	}
	void doneScraping()
	{
		LeanTween.moveX(knife2, -20, 0.5f).destroyOnComplete = true;

		state = "done";
		instructionsText.changeText("Well Done!");
	}

	string state;
	Bounds thisBounds;

	float countToNextScene;
	// Update is called once per frame
	void Update()
	{

		if (state == "waitingforknife1")
		{
			Vector3 itemPosition = knife1.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				knife1.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(knife1, new Vector2(transform.position.x - 0.5f, transform.position.y + 2.5f), 1).setEaseOutQuad();
				// Cut timeline: the knife rises 2.5 above the center in 1 s and pauses. From 1.5 s
				// to 1.75 s it drops to 0.8 below the center. knife1Done and the fade of this
				// object both start at 1.75 s.
				LeanTween.moveY(knife1, transform.position.y - 0.8f, 0.25f).setDelay(1.5f)
					   .setOnComplete(knife1Done);

				LeanTween.alpha(this.gameObject, 0, 0.1f).setDelay(1.75f);

				state = "";
			}
		}
		else if (state == "waitingforknife2")
		{
			Vector3 itemPosition = knife2.transform.position;
			Vector2 touchedPos = new Vector2(itemPosition.x, itemPosition.y);
			if (thisBounds.Contains(touchedPos))
			{
				touchController.FocusObject = null;
				knife2.GetComponent<BoxCollider2D>().enabled = false;

				// TWEENS
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y), 1).setEaseOutQuad();
				// Seven 0.15 s strokes alternate between 0.3 below and 0.3 above the center, each
				// starting 0.15 s after the last. The chopping runs from 1.5 s to 2.55 s, and only
				// the last stroke calls doneScraping.
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y - 0.3f), 0.15f).setDelay(1.5f);
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y + 0.3f), 0.15f).setDelay(1.65f);
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y - 0.3f), 0.15f).setDelay(1.8f);
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y + 0.3f), 0.15f).setDelay(1.95f);
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y - 0.3f), 0.15f).setDelay(2.1f);
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y + 0.3f), 0.15f).setDelay(2.25f);
				LeanTween.move(knife2, new Vector2(transform.position.x - 0.5f, transform.position.y - 0.3f), 0.15f).setDelay(2.4f).setOnComplete(doneScraping);

				// The rocking rotations share the strokes' delays and end back at 0 degrees at
				// 2.55 s, while halfOrange fades out from 2.4 s.
				LeanTween.rotateZ(knife2, 5, 0.15f).setDelay(1.5f);
				LeanTween.rotateZ(knife2, -5, 0.15f).setDelay(1.65f);
				LeanTween.rotateZ(knife2, 5, 0.15f).setDelay(1.8f);
				LeanTween.rotateZ(knife2, -5, 0.15f).setDelay(1.95f);
				LeanTween.rotateZ(knife2, 5, 0.15f).setDelay(2.1f);
				LeanTween.rotateZ(knife2, -5, 0.15f).setDelay(2.25f);
				LeanTween.rotateZ(knife2, 0, 0.15f).setDelay(2.4f);
				LeanTween.alpha(halfOrange, 0, 0.1f).setDelay(2.4f);

				state = "";
			}
		}
		else if(state == "done"){
			countToNextScene += Time.deltaTime;
			if(countToNextScene > 2){
				SceneManager.LoadScene("chocolateMixScene");
			}
		}

	}

}
