/*
 * Works as a back button. A touch plays its sound, shrinks it to 80% and dims it. If the finger
 * leaves its bounds it restores itself. On release it loads the scene named in backScene, and it
 * shows a full-screen ad when the active scene is one of the two decorate scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backButtonClass : MonoBehaviour, ITouchable
{
    bool mustFocus = true;
    public bool MustFocus
    {
        get { return mustFocus; }
        set { }
    }
    public string backScene;
    /// <summary>
    /// Captured in TouchBegan so that TouchMoved and TouchEnded can restore the unpressed size.
    /// </summary>
    Vector3 baseScale;
    float scale = .8f;

    public bool TouchBegan(Vector2 touchPosition)
    {
        GetComponent<AudioSource>().Play();
        baseScale = transform.localScale;
        // Z is left unscaled; for example, a scale of (1,1,1) becomes (0.8,0.8,1).
        transform.localScale = new Vector3(baseScale.x * scale, baseScale.y * scale, baseScale.z);
        GetComponent<Renderer>().material.color = new Color(.7f, .7f, .7f);
        return false;
    }

    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (!isInBounds)
        {
            transform.localScale = baseScale;
            GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
            touchController.FocusObject = null;
        }
        return false;
    }

    public bool TouchEnded(Vector2 touchPosition)
    {
        transform.localScale = baseScale;
        GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
        touchController.FocusObject = null;
        SceneManager.LoadScene(backScene);
        if (SceneManager.GetActiveScene().name == "chocolateDecorateScene" || SceneManager.GetActiveScene().name == "gumDecorateScene")
        {
            globalScript.showFullScreenAd();
        }
        return false;
    }
}
