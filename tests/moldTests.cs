/*
 * Plays each mold manager through its steps in a moldScene. Items come in from x 10 one at a time,
 * and each is dragged into the mold once it reaches x 0. The manager then shows or grows its
 * layers, writes Well Done! and loads the next scene. Asserting that an item still sits at x 10
 * checks that its turn has not come yet. The orange ends in chocolateMixScene; every other mold
 * ends in chocolateFridgeScene.
 */
using UnityEngine;
using Xunit;

public class moldTests
{
	/// <summary>
	/// A plain bar: a bowl holding chocolate, a scraper, and the spread and bar layers, hidden at
	/// first.
	/// </summary>
	static moldManagerClass plainBar(moldScene m)
	{
		moldManagerClass bar = m.mold.AddComponent<moldManagerClass>();
		bar.instructionsText = m.text;
		bar.bowl = m.item("bowl", true);
		bar.scraper = m.item("scraper");
		bar.spread = m.layer("spread");
		bar.bar = m.layer("bar");
		return bar;
	}

	[Fact]
	public void plainBarIsPouredThenScraped()
	{
		moldScene m = new moldScene();
		moldManagerClass bar = plainBar(m);
		m.place(bar.bowl);
		// The scraper coming in marks the end of the pour.
		play.until(() => bar.scraper.transform.position.x < 1f);
		// After the pour, the bowl's chocolate has grown from 0.1 to full scale, the spread is at
		// scale 1 and the bar layer shows.
		Assert.Equal(new Vector3(1f, 1f, 1f), moldScene.chocolateScale(bar.bowl));
		Assert.Equal(1f, bar.spread.transform.localScale.x);
		Assert.True(bar.bar.activeSelf);
		m.place(bar.scraper);
		m.wellDone();
		// Scraping flattens the spread to an x scale of 0.0001, not 0.
		Assert.Equal(0.0001f, bar.spread.transform.localScale.x);
		m.loads("chocolateFridgeScene");
	}

	[Fact]
	public void anItemLetGoOutsideTheMoldGlidesBackAndTheStepStays()
	{
		moldScene m = new moldScene();
		moldManagerClass bar = plainBar(m);
		// Lets the bowl come in first. A drop at (6, -1), outside the mold, sends it back to (0,
		// 3), with the instruction and the hidden spread unchanged.
		play.frames(70);
		string before = m.instruction;
		play.drag(bar.bowl, new Vector3(6f, -1f, 0f));
		play.frames(40);
		play.near(new Vector3(0f, 3f, 0f), bar.bowl.transform.position);
		Assert.Equal(before, m.instruction);
		Assert.False(bar.spread.activeSelf);
		m.place(bar.bowl);
		play.until(() => bar.spread.activeSelf);
	}

	[Theory]
	[InlineData(null)]
	[InlineData("galaxy")]
	public void caramelBarTakesNutsUnlessGalaxyThenCaramelThenChocolate(string chosen)
	{
		moldScene m = new moldScene();
		globalScript.objectChosen = chosen;
		moldCaramelManagerClass bar = m.mold.AddComponent<moldCaramelManagerClass>();
		bar.instructionsText = m.text;
		bar.bowl = m.item("caramelBowl", true);
		bar.bowl2 = m.item("chocolateBowl", true);
		bar.nut1 = m.item("nut1");
		bar.nut2 = m.item("nut2");
		bar.nut3 = m.item("nut3");
		bar.spread = m.layer("caramel");
		bar.spread2 = m.layer("chocolate");
		play.frames(70);
		// nut2 waits at x 10 while nut1 is pending. With no choice the nuts come first and the
		// caramel bowl waits too; with galaxy the caramel bowl is already at x 0.
		Assert.Equal(10f, bar.nut2.transform.position.x);
		Assert.Equal(chosen == null ? 10f : 0f, bar.bowl.transform.position.x, 3);
		if (chosen == null)
		{
			m.place(bar.nut1);
			Assert.Equal(10f, bar.nut3.transform.position.x);
			m.place(bar.nut2, bar.nut3);
		}
		m.place(bar.bowl);
		// The chocolate bowl comes in only after the caramel is poured.
		Assert.Equal(10f, bar.bowl2.transform.position.x);
		m.place(bar.bowl2);
		m.wellDone();
		Assert.True(bar.spread.activeSelf && bar.spread2.activeSelf);
		m.loads("chocolateFridgeScene");
	}

	[Fact]
	public void stixBarTakesCaramelChocolateAndTheScraper()
	{
		moldScene m = new moldScene();
		moldStixManagerClass bar = m.mold.AddComponent<moldStixManagerClass>();
		bar.instructionsText = m.text;
		bar.bowl = m.item("caramelBowl", true);
		bar.bowl2 = m.item("chocolateBowl", true);
		bar.scraper = m.item("scraper");
		bar.spread = m.layer("caramel");
		bar.spread2 = m.layer("chocolate");
		bar.bar = m.layer("bar");
		// Caramel bowl, then chocolate bowl, then scraper. Scraping flattens the chocolate layer.
		m.place(bar.bowl, bar.bowl2, bar.scraper);
		m.wellDone();
		Assert.Equal(0.0001f, bar.spread2.transform.localScale.x);
		m.loads("chocolateFridgeScene");
	}

	[Fact]
	public void waferBarTakesFourWafersTheBowlAndTheScraper()
	{
		moldScene m = new moldScene();
		moldWaferManagerClass bar = m.mold.AddComponent<moldWaferManagerClass>();
		bar.instructionsText = m.text;
		bar.nut1 = m.item("wafer1");
		bar.nut2 = m.item("wafer2");
		bar.nut3 = m.item("wafer3");
		bar.nut4 = m.item("wafer4");
		bar.bowl = m.item("bowl", true);
		bar.scraper = m.item("scraper");
		bar.spread = m.layer("spread");
		bar.bar = m.layer("bar");
		m.place(bar.nut1, bar.nut2, bar.nut3);
		// The bowl waits at x 10 until the fourth wafer is in.
		Assert.Equal(10f, bar.bowl.transform.position.x);
		m.place(bar.nut4, bar.bowl, bar.scraper);
		m.wellDone();
		m.loads("chocolateFridgeScene");
	}

	[Fact]
	public void bubblyBarLayersFluffAndAirBubbles()
	{
		moldScene m = new moldScene();
		bubbleManagerClass bar = m.mold.AddComponent<bubbleManagerClass>();
		bar.instructionsText = m.text;
		bar.bowl = m.item("bowl", true);
		bar.bowl2 = m.item("bowl2", true);
		bar.fluff = m.item("fluff");
		bar.airmaker = m.item("airmaker");
		bar.bottom = m.layer("bottom");
		bar.top = m.layer("top");
		// Twenty bubbles under one parent: the first ten opaque, the last ten transparent.
		bar.bubbles = new GameObject("bubbles");
		for (int i = 0; i < 20; i++)
		{
			GameObject bubble = m.layer("bubble" + i);
			bubble.transform.parent = bar.bubbles.transform;
			bubble.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, i < 10 ? 1f : 0f);
		}
		m.place(bar.bowl);
		play.until(() => bar.fluff.transform.position.x < 1f);
		Assert.Equal(1f, bar.bottom.transform.localScale.x);
		m.place(bar.fluff);
		play.until(() => bar.airmaker.transform.position.x < 1f);
		// After the fluff, the tenth bubble is expected at scale 1.2. After the air maker, the
		// last bubble is opaque.
		Assert.Equal(1.2f, bar.bubbles.transform.GetChild(9).localScale.x);
		m.place(bar.airmaker);
		play.until(() => bar.bowl2.transform.position.x < 1f);
		Assert.Equal(1f, bar.bubbles.transform.GetChild(19).GetComponent<SpriteRenderer>().color.a);
		m.place(bar.bowl2);
		m.wellDone();
		Assert.True(bar.top.activeSelf);
		m.loads("chocolateFridgeScene");
	}

	[Fact]
	public void roundsBarLayersChocolateFluffAndChocolate()
	{
		moldScene m = new moldScene();
		roundsManagerClass bar = m.mold.AddComponent<roundsManagerClass>();
		bar.instructionsText = m.text;
		bar.bowl = m.item("bowl", true);
		bar.bowl2 = m.item("bowl2", true);
		bar.fluff = m.item("fluff");
		foreach (string layer in new[] { "bottom1", "bottom2", "middle1", "middle2", "top1", "top2" })
			typeof(roundsManagerClass).GetField(layer).SetValue(bar, m.layer(layer));
		m.place(bar.bowl);
		play.until(() => bar.fluff.transform.position.x < 1f);
		Assert.Equal(1f, bar.bottom2.transform.localScale.x);
		m.place(bar.fluff, bar.bowl2);
		m.wellDone();
		Assert.True(bar.middle1.activeSelf && bar.middle2.activeSelf && bar.top1.activeSelf && bar.top2.activeSelf);
		m.loads("chocolateFridgeScene");
	}

	[Fact]
	public void orangeIsHalvedThenDiced()
	{
		moldScene m = new moldScene();
		orangeSliceManagerClass orange = m.mold.AddComponent<orangeSliceManagerClass>();
		orange.instructionsText = m.text;
		orange.knife1 = m.item("knife1");
		orange.knife2 = m.item("knife2");
		orange.halfOrange = play.sprite("halfOrange", moldScene.moldAt);
		// knife1 halves the orange, and the instruction then asks for dicing. After knife2 the
		// mold is faded out and the half orange shown; by Well Done! the half orange has faded as
		// well.
		m.place(orange.knife1);
		play.until(() => m.instruction == "Dice the orange!");
		m.place(orange.knife2);
		Assert.Equal(0f, m.mold.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1f, orange.halfOrange.GetComponent<SpriteRenderer>().color.a);
		m.wellDone();
		Assert.Equal(0f, orange.halfOrange.GetComponent<SpriteRenderer>().color.a);
		m.loads("chocolateMixScene");
	}
}
