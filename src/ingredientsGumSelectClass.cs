/*
 * This class runs the gum-making scene as a sequence keyed on globalScript.mixState. Start shows
 * the chosen ingredient set, slides it in from the right, hides the final pan below the view and
 * picks the matching melted sprite. Update waits until the ingredient set has no children, then
 * waits in "waitingForPanHeat" until the state becomes "startMixing". It then brings in the mix
 * spoon and a transparent melted overlay, and fades the overlay in as the spoon tip moves inside
 * it. Next it swaps to the scoop spoon and counts scoops dropped into empty pan slots. After six
 * scoops it loads the fridge scene two seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ingredientsGumSelectClass : MonoBehaviour 
{
	public instructionsTextClass instructionsText;

	/// <summary>
	/// The list is indexed by child position: entry i is the melted sprite for the child at index
	/// i. It therefore needs at least as many entries as this object has children.
	/// </summary>
	public List<Sprite> meltedIngredients;
	public GameObject mixSpoon;
	public GameObject scoopSpoon;
	public GameObject emptySprite;
	public GameObject pan;

	public GameObject finalPanGroup;
	private Vector3 finalPanPosition;
	private GameObject finalPanObject;
	private Collider2D finalPanCollider;
	private GameObject finalPanChocolate;

	private GameObject activeChild;

	private Sprite activeMeltedChocolate;
	private SpriteRenderer activeMeltedRenderer;
	private GameObject activeMeltedObj;

	private Vector3 oldMixSpoonPos;

	string nameOfActiveChocolate;
	string state;
	float countToNextScene;
	int gumCount;

	AudioSource[] audioSFX;
	void Start()
	{
		// An ad is shown every time this scene starts.
		globalScript.showFullScreenAd();

		audioSFX = this.GetComponents<AudioSource>();

		gumCount = 0;

		globalScript.mixState = "waitingForItems";
		nameOfActiveChocolate = globalScript.objectChosen;

		if (nameOfActiveChocolate == null)
		{
			// With no chosen object, "EggNog" is used. If no child has that name, the first child
			// is used instead.
			nameOfActiveChocolate = "EggNog";
		}
			
		Transform foundChild = transform.Find(nameOfActiveChocolate);
		GameObject initialObject = foundChild != null ? foundChild.gameObject : null;

		if (initialObject == null) 
		{
			initialObject = transform.GetChild(0).gameObject;	
		}

		for(int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild(i).gameObject;
			child.SetActive(false);

			// This matches by position, tying the melted sprite to the chosen child's index.
			if (child == initialObject) 
			{
				activeMeltedChocolate = meltedIngredients[i];
			}
		}
			
		finalPanObject = finalPanGroup.transform.GetChild(0).gameObject;

		initialObject.SetActive (true);

		finalPanPosition = finalPanObject.transform.position;

		Vector3 pos = initialObject.transform.position;
		// The set starts 15 units to the right and tweens to x = 0 over one second.
		pos.x += 15;
		initialObject.transform.position = pos;

		LeanTween.moveX (initialObject, 0, 1f).setEaseOutQuad();

		for(int i = 0; i < initialObject.transform.childCount; i++)
		{
			GameObject child = initialObject.transform.GetChild(i).gameObject;

			// Each child starts rotated 90 degrees and tweens back to 0, in step with the slide.
			child.transform.Rotate(Vector3.back * 90);

			LeanTween.rotateZ(child, 0, 1f).setEaseOutQuad();
		}

		activeChild = initialObject;

		Vector3 posY = finalPanObject.transform.position;
		// The pan waits 5 units below its recorded position. It tweens back to finalPanPosition.y
		// when scooping starts.
		posY.y -= 5;
		finalPanObject.transform.position = posY;

		finalPanCollider = finalPanObject.transform.GetChild(0).GetComponent<Collider2D>();

		finalPanChocolate = finalPanObject.transform.GetChild(1).gameObject;

		instructionsText.changeText("Drag and drop to\nmix the ingredients!");
	}

	// Update is called once per frame
	void Update () 
	{
		if(globalScript.mixState == "waitingForItems")
		{
			// This stage continues once every child of the ingredient set has been removed or
			// reparented.
			if (activeChild.transform.childCount <= 0) 
			{
				globalScript.mixState = "waitingForPanHeat";
				instructionsText.changeText("Power the Stove ON!");
			}
		} else if (globalScript.mixState == "startMixing") {

			Vector3 angles = Vector3.back * 90;
			// This computes the delta that brings the spoon to -90 degrees on z. For example, a
			// spoon at 30 degrees rotates by -120. It then tweens to 0.
			angles.z -= mixSpoon.transform.localEulerAngles.z;
			mixSpoon.transform.Rotate (angles);

			// The start position is recorded so that only later spoon movement counts as stirring.
			oldMixSpoonPos = mixSpoon.transform.position;

			LeanTween.rotateZ(mixSpoon, 0, 0.5f).setEaseOutQuad();
			LeanTween.moveX(mixSpoon, 0, 0.5f).setEaseOutQuad();

			globalScript.mixState = "waitingForMix";

			instructionsText.changeText("Mix the Ingredients!");

			GameObject empty = Instantiate (emptySprite) as GameObject;
			SpriteRenderer emptyRenderer = empty.GetComponent<SpriteRenderer> ();

			emptyRenderer.sprite = activeMeltedChocolate;
			emptyRenderer.sortingOrder = 15;

			// The overlay starts fully transparent, and its alpha is the stirring progress.
			emptyRenderer.color = new Vector4(1, 1, 1, 0);

			empty.transform.parent = pan.transform;
			empty.transform.localPosition = new Vector3(0, 0, empty.transform.position.z);
			empty.transform.localScale = new Vector3(1,1, 1);

			activeMeltedObj = empty;
			activeMeltedRenderer = emptyRenderer;
		}
		else if(globalScript.mixState == "waitingForMix")
		{
			Vector3 currentPos = mixSpoon.transform.GetChild(0).position;

			// Only frames where the spoon tip, child 0, has moved and is inside the overlay's
			// bounds count. Each such frame adds 0.01 alpha and turns the overlay 2 degrees, so
			// full opacity takes about 100 frames.
			if (!Vector3.Equals (currentPos, oldMixSpoonPos)) 
			{
				if (activeMeltedRenderer.bounds.Contains (new Vector2(currentPos.x, currentPos.y)))
				{
					if (!audioSFX [0].isPlaying)
						audioSFX [0].Play ();
					
					Color color = activeMeltedRenderer.color;

					color.a += 0.01f;
					activeMeltedRenderer.color = color;

					activeMeltedObj.transform.Rotate (Vector3.forward * 2);

					oldMixSpoonPos = currentPos;

					if (color.a >= 1) 
					{
						if (audioSFX [0].isPlaying)
							audioSFX [0].Stop ();
						
						// This hides pan children from index childCount - 2 down to 1, leaving the
						// first and last children visible. For example, with 5 children it hides
						// indices 3, 2 and 1.
						for (int i = pan.transform.childCount - 2; i > 0; i--) {
							pan.transform.GetChild (i).gameObject.SetActive (false); 
						}
							
						touchController.FocusObject = null;

						// The scoop spoon is rotated to -90 degrees and then tweened to 117
						// degrees (180 - 63) while it moves to x = 0.
						DestroyImmediate (mixSpoon);
						Vector3 angles = Vector3.back * 90;
						angles.z -= scoopSpoon.transform.localEulerAngles.z;

						float angleToStop = 180 - 63;

						scoopSpoon.transform.Rotate (angles);

						LeanTween.rotateZ (scoopSpoon, angleToStop, 0.5f).setEaseOutQuad ();
						LeanTween.moveX (scoopSpoon, 0, 0.5f).setEaseOutQuad ();

						globalScript.mixState = "waitingForScoop";

						Vector3 scoopTextPos = scoopSpoon.transform.position;
						scoopTextPos.y -= 1.35f;
						scoopTextPos.x = 0;

						instructionsText.changePosition (scoopTextPos);
						LeanTween.moveY (finalPanObject, finalPanPosition.y, 0.5f).setEaseOutQuad ();
						instructionsText.changeText ("Scoop the gum\nin the Pan!");
					}
				}
				else 
				{
					if (audioSFX [0].isPlaying)
						audioSFX [0].Stop ();
				}
			} 
			else 
			{
				if (audioSFX [0].isPlaying)
					audioSFX [0].Stop ();
			}
		}
		else if(globalScript.mixState == "waitingForScoop")
		{	
			Vector3 currentPos = scoopSpoon.transform.GetChild(0).position;

			// A second child means the scoop is holding gum. While the scoop is empty, touching
			// the overlay adds a half-scale copy of the melted sprite.
			if (scoopSpoon.transform.childCount <= 1) 
			{
				if (activeMeltedRenderer.bounds.Contains (new Vector2(currentPos.x, currentPos.y))) 
				{
					GameObject childObject = Instantiate (emptySprite) as GameObject;
					childObject.transform.parent = scoopSpoon.transform;

					SpriteRenderer childRenderer = childObject.GetComponent<SpriteRenderer>();
					childRenderer.sprite = activeMeltedRenderer.GetComponent<SpriteRenderer> ().sprite;
					childRenderer.sortingOrder = 20;
					childObject.transform.localScale = new Vector3 (0.5f, 0.5f, 1);

					Vector3 newPos = scoopSpoon.transform.GetChild(0).position;
					childObject.transform.position = newPos;

					// The overlay shrinks by 0.05 per scoop, so six scoops take it from 1 to 0.7.
					Vector3 scalePan = activeMeltedObj.transform.localScale;
					scalePan.x -= 0.05f;
					scalePan.y -= 0.05f;

					activeMeltedObj.transform.localScale = scalePan;
				}
			} 
			else if (scoopSpoon.transform.childCount == 2) 
			{
				// Each pan child must have a BoxCollider2D. The scoop goes into the first empty
				// slot whose box contains the tip, and the break means one slot is filled per
				// frame.
				for (int i = 0; i < finalPanObject.transform.childCount; i++) 
				{
					Transform panChildTransform = finalPanObject.transform.GetChild (i);

					BoxCollider2D panChildBox = panChildTransform.GetComponent<BoxCollider2D> ();

					if (panChildBox.bounds.Contains (new Vector2(currentPos.x, currentPos.y)) && panChildTransform.childCount <= 0) 
					{
						audioSFX [1].Play ();

						Transform childObject = scoopSpoon.transform.GetChild(1);

						childObject.parent = panChildTransform;

						LeanTween.move (childObject.gameObject, new Vector2 (panChildTransform.position.x, panChildTransform.position.y), 0.5f);

						gumCount++;
						break;
					}
				}

				// The sixth delivered scoop ends the scene's work.
				if (gumCount >= 6) 
				{
					DestroyImmediate (scoopSpoon);

					globalScript.mixState = "done";

					instructionsText.changeText("Well Done!");

					countToNextScene = 0;
				}
			}
		}
		else if(globalScript.mixState == "done")
		{
			countToNextScene += Time.deltaTime;

			// The next scene loads once more than two seconds have passed after "Well Done!".
			if (countToNextScene > 2)
			{
				SceneManager.LoadScene("gumFridgeScene");
			}
		}
	}
}
