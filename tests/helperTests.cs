/*
 * Checks small helper scripts on their own in blank scenes: the bobbing logo, fitTheScreen,
 * cameraZoomLibrary and the instruction text.
 */
using UnityEngine;
using Xunit;

public class helperTests
{
	[Fact]
	public void logoBobsOnlyUpAndDownWithinItsRange()
	{
		play.newScene();
		GameObject logo = play.sprite("logo", new Vector3(1f, 2f, 3f));
		logo.AddComponent<logoMenuClass>();
		// Starting at y 2, over 200 frames the logo is expected to reach about half a unit above
		// and below, never moving in x or z.
		float lowest = 2f, highest = 2f;
		for (int i = 0; i < 200; i++)
		{
			play.frames(1);
			Vector3 position = logo.transform.position;
			Assert.Equal(1f, position.x);
			Assert.Equal(3f, position.z);
			lowest = System.Math.Min(lowest, position.y);
			highest = System.Math.Max(highest, position.y);
		}
		Assert.InRange(lowest, 1.39f, 1.5f);
		Assert.InRange(highest, 2.5f, 2.61f);
	}

	[Fact]
	public void fitTheScreenScalesSpritesToTheCameraOnly()
	{
		play.newScene();
		// At 1920 by 1080, the 4 by 5 sprite is expected to scale to about 4.444 by 2. The object
		// without a sprite keeps its scale.
		Screen.SetResolution(1920, 1080, true);
		GameObject background = play.sprite("background", Vector3.zero, 4f, 5f);
		fitTheScreen fit = background.AddComponent<fitTheScreen>();
		fit.fitW = fit.fitH = true;
		GameObject plain = new GameObject("plain");
		plain.transform.localScale = new Vector3(2f, 3f, 1f);
		plain.AddComponent<fitTheScreen>().fitW = true;
		play.frames(1);
		Assert.Equal(4.444f, background.transform.localScale.x, 3);
		Assert.Equal(2f, background.transform.localScale.y, 3);
		Assert.Equal(new Vector3(2f, 3f, 1f), plain.transform.localScale);
	}

	[Fact]
	public void zoomMovesTheCameraTowardThePointAndNarrowsIt()
	{
		GameObject camera = play.newScene();
		cameraZoomLibrary zoom = camera.AddComponent<cameraZoomLibrary>();
		play.frames(1);
		// Zooming by 1 toward (5, 10) is expected to place the camera at (1, 2), keeping z at -10,
		// and to narrow the orthographic size to 4.
		zoom.ZoomOrthoCamera(new Vector3(5f, 10f, -10f), 1f);
		Assert.Equal(new Vector3(1f, 2f, -10f), camera.transform.position);
		Assert.Equal(4f, camera.GetComponent<Camera>().orthographicSize);
	}

	[Fact]
	public void instructionTextChangesBothMeshesPopsAndMoves()
	{
		play.newScene();
		instructionsTextClass text = play.instructions();
		text.changeText("Mix!");
		Assert.Equal("Mix!", text.GetComponent<TextMesh>().text);
		Assert.Equal("Mix!", text.transform.GetChild(0).GetComponent<TextMesh>().text);
		// changeText sets the text and its child's text together and drops the scale to 0.5. The
		// scale is expected to grow back to exactly 1 within about 60 frames.
		Assert.Equal(0.5f, text.transform.localScale.x);
		play.frames(3);
		Assert.InRange(text.transform.localScale.x, 0.51f, 0.99f);
		play.frames(60);
		Assert.Equal(1f, text.transform.localScale.x);
		text.changePosition(new Vector3(1f, -2f, 0f));
		Assert.Equal(new Vector3(1f, -2f, 0f), text.transform.position);
	}
}
