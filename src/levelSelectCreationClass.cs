/*
 * This class builds a paged level-select grid. Start works out how many pages of 5 × 4 buttons
 * numberOfLevels needs, then creates each page plus one indicator circle per page centred on x =
 * 0. A button shows its number if its saved flag is 1, and level 1 is always open; otherwise its
 * animator is set "isOff". Update slides scrollSelectGroup toward the static finalScrollPosition
 * unless childIsFocused is set. It also lights only the circle for activePage.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class levelSelectCreationClass : MonoBehaviour
{
	int numberOfRows = 5;
	int numberOfColumns = 4;

	float distX = 1.2f;
	float distY = 1.2f;

	float distCircleX = 0.7f;

	public GameObject levelsPage;
	public GameObject levelButton;
	public GameObject selectionCircle;

	public GameObject scrollSelectGroup;
	public GameObject titleText;

	/// <summary>
	/// worldID is never assigned here, so it keeps 0 and the keys read world0level1, world0level2
	/// and so on.
	/// </summary>
	int worldID;
	public int numberOfLevels;
	int currentLevels;
	int currentPage;
	public static int activePage;

	List<GameObject> pages = new List<GameObject> ();
	List<GameObject> circles = new List<GameObject> ();

	public static bool childIsFocused;
	public static Vector3 finalScrollPosition;

	float speedOfCentering = 20f;

	// Use this for initialization
	void Start() 
	{
		activePage = 0;
		currentLevels = 0;
		currentPage = 0;

		int numberOfLevelsPerPage = numberOfRows * numberOfColumns;

		// For example, 45 levels at 20 per page gives 2.25, which rounds up to 3 pages.
		int numberOfPages = (int) Mathf.Ceil ((float)numberOfLevels / (float)numberOfLevelsPerPage);

		float width = numberOfPages * distCircleX;

		for (int i = 1; i <= numberOfPages; i++) 
		{
			createPage ();

			// currentPage is also incremented inside createPage, so successive pages see the
			// values 1, 3, 5.
			currentPage++;

			// For example, 3 pages gives a width of 2.1, placing the circles at -0.7, 0 and 0.7.
			float circleX = -width * 0.5f + (i - 0.5f) * distCircleX;

			GameObject spriteCircle = Instantiate (selectionCircle) as GameObject;

			Vector3 newPosition = spriteCircle.transform.localPosition;
			newPosition.x = circleX;

			spriteCircle.transform.localPosition = newPosition;

			circles.Add (spriteCircle);
		}
	}

	// Update is called once per frame
	void Update() 
	{
		if (!childIsFocused) 
		{
			float step = speedOfCentering * Time.deltaTime;

			scrollSelectGroup.transform.localPosition = Vector3.MoveTowards(scrollSelectGroup.transform.localPosition, finalScrollPosition, step);
		}

		for (int i = 0; i < pages.Count; i++) {
			// activePage must stay below pages.Count.
			if (pages [activePage] == pages [i]) {
				circles [i].GetComponent<Animator> ().SetBool ("isOff", false);	
			} 
			else {
				circles [i].GetComponent<Animator> ().SetBool ("isOff", true);	
			}
		}

	}

	void createPage()
	{
		currentPage++;

		float w = numberOfColumns * distX;
		float h = numberOfRows * distY;

		GameObject page = Instantiate (levelsPage) as GameObject;
		page.transform.parent = scrollSelectGroup.transform;

		pages.Add (page);

		for (int j = 1; j <= numberOfRows; j++) 
		{
			for (int i = 1; i <= numberOfColumns; i++) 
			{
				GameObject levelObject = Instantiate (levelButton) as GameObject;
				levelObject.transform.SetParent (page.transform);

				Vector3 newPosition = levelObject.transform.localPosition;
				newPosition.x = -w * 0.5f + (i - 0.5f) * distX;
				// With 4 columns and 5 rows 1.2 apart, x takes -1.8, -0.6, 0.6 and 1.8, and y runs
				// from 2.4 down to -2.4.
				newPosition.y = h * 0.5f - (j - 0.5f) * distY;

				levelObject.transform.localPosition = newPosition;

				int levelOpen = PlayerPrefs.GetInt ("world" + worldID + "level" + (currentLevels + 1));

				if ((currentLevels + 1) == 1) 
				{
					levelOpen = 1;
				}

				if (levelOpen == 1) 
				{
					Transform textChild = levelObject.transform.GetChild(0);

					if (textChild != null) 
					{
						TextMesh text = textChild.GetComponent<TextMesh> ();

						if (text != null) 
						{
							text.text = (currentLevels + 1).ToString ();
						}
					}
				} 
				else 
				{
					Animator animation = levelObject.transform.GetComponent<Animator>();

					animation.SetBool ("isOff", true);
				}

				currentLevels++;

				// Both breaks stop at numberOfLevels, so the last page may be only partly filled.
				if (currentLevels >= numberOfLevels)
					break;
			}

			if (currentLevels >= numberOfLevels)
				break;
		}

		Vector3 newPagePosition = page.transform.localPosition;

		// This is the world x of the screen's right edge, multiplied by currentPage - 1, which is
		// 0, 2, 4 for successive pages.
		newPagePosition.x = Camera.main.ScreenToWorldPoint (new Vector3(Screen.width, Screen.height, 0)).x * (currentPage - 1);
		newPagePosition.y = 0;

		page.transform.localPosition = newPagePosition;
	}
}
