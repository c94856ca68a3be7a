/*
 * Plays the machine strip and level grid select screens. Each test builds its objects by hand,
 * sets the shared finalScrollPosition target, plays frames, and checks layout and position;
 * setting the shared childIsFocused flag stops the scroll.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class selectTests
{
	[Fact]
	public void machineStripLaysOutItsChildrenAndGlidesToTheTargetUnlessHeld()
	{
		play.newScene();
		GameObject strip = new GameObject("machineStrip");
		strip.transform.position = new Vector3(0f, 2f, 0f);
		for (int i = 0; i < 3; i++) new GameObject("machine" + i).transform.parent = strip.transform;
		strip.AddComponent<machineSelectClass>().widthApartItems = 4f;
		play.frames(1);
		// Children are placed widthApartItems apart in local x from zero: 0, 4 and 8 for three.
		Assert.Equal(new[] { 0f, 4f, 8f }, Enumerable.Range(0, 3).Select(i => strip.transform.GetChild(i).localPosition.x));

		machineSelectClass.finalScrollPosition = new Vector3(-8f, 2f, 0f);
		play.frames(12);
		// After 12 frames the strip is halfway from 0 to the -8 target; 20 more frames land it
		// exactly there.
		Assert.Equal(-4f, strip.transform.position.x, 3);
		play.frames(20);
		Assert.Equal(new Vector3(-8f, 2f, 0f), strip.transform.position);

		machineSelectClass.childIsFocused = true;
		machineSelectClass.finalScrollPosition = new Vector3(0f, 2f, 0f);
		play.frames(10);
		// With a child focused the strip stays at -8, though the target moved back to 0.
		Assert.Equal(-8f, strip.transform.position.x);
	}

	[Fact]
	public void levelGridBuildsPagesOfTwentyWithCirclesAndOpenLevels()
	{
		play.newScene();
		// Only level 5 of world 0 is stored as open; the checks below expect level 1 open too, and
		// level 2 off with no number.
		PlayerPrefs.SetInt("world0level5", 1);
		GameObject page = Host.MakePrefab("page");
		GameObject button = Host.MakePrefab("levelButton");
		button.AddComponent<Animator>();
		new GameObject("number").transform.parent = button.transform;
		button.transform.GetChild(0).gameObject.AddComponent<TextMesh>();
		GameObject circle = Host.MakePrefab("circle");
		circle.AddComponent<Animator>();
		GameObject group = new GameObject("scrollSelectGroup");
		levelSelectCreationClass grid = new GameObject("levels").AddComponent<levelSelectCreationClass>();
		grid.levelsPage = page;
		grid.levelButton = button;
		grid.selectionCircle = circle;
		grid.scrollSelectGroup = group;
		grid.numberOfLevels = 45;
		levelSelectCreationClass.finalScrollPosition = Vector3.zero;
		play.frames(1);

		// 45 levels split into pages of 20, 20 and 5, one circle per page.
		Assert.Equal(new[] { 20, 20, 5 }, Enumerable.Range(0, group.transform.childCount).Select(i => group.transform.GetChild(i).childCount));
		List<GameObject> circles = play.field<List<GameObject>>(grid, "circles");
		// Circles sit 0.7 apart, centred on zero; only the first is not off.
		Assert.Equal(new[] { -0.7f, 0f, 0.7f }, circles.Select(c => (float)System.Math.Round(c.transform.position.x, 3)));
		Assert.Equal(new[] { false, true, true }, circles.Select(c => c.GetComponent<Animator>().GetBool("isOff")));
		Transform levels = group.transform.GetChild(0);
		foreach (int level in new[] { 1, 5 })
		{
			Assert.Equal(level.ToString(), levels.GetChild(level - 1).GetChild(0).GetComponent<TextMesh>().text);
			Assert.False(levels.GetChild(level - 1).GetComponent<Animator>().GetBool("isOff"));
		}
		Assert.True(levels.GetChild(1).GetComponent<Animator>().GetBool("isOff"));
		Assert.Null(levels.GetChild(1).GetChild(0).GetComponent<TextMesh>().text);

		levelSelectCreationClass.finalScrollPosition = new Vector3(-5f, 0f, 0f);
		play.frames(6);
		// Six frames move the group from 0 to -2 toward -5, and focus holds it there.
		Assert.Equal(-2f, group.transform.position.x, 3);
		levelSelectCreationClass.childIsFocused = true;
		play.frames(6);
		Assert.Equal(-2f, group.transform.position.x, 3);
	}
}
