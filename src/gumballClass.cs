/*
 * This class gives a new gumball a random sprite and shrinks it to 0.01 in x and y. changeToBlow
 * later swaps it to the blown sprite at the same index.
 */
using UnityEngine;

public class gumballClass : MonoBehaviour {

	SpriteRenderer thisRender;
	int gumChosen;
	Vector3 baseScale;

	public Sprite[] gumballData;
	/// <summary>
	/// This array must be at least as long as gumballData, because changeToBlow reuses the same
	/// index.
	/// </summary>
	public Sprite[] blowedGumballData;


	void Start () 
	{
		gumChosen = Random.Range (0, gumballData.Length);

		thisRender = this.GetComponent<SpriteRenderer> ();

		thisRender.sprite = gumballData [gumChosen];

		baseScale = this.transform.localScale;

		this.transform.localScale = new Vector3 (0.01f, 0.01f, baseScale.z);
	}

	public void changeToBlow()
	{
		thisRender.sprite = blowedGumballData [gumChosen];
	}
}
