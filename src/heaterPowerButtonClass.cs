/*
 * Stove power button for the mixing step, active only while globalScript.mixState is
 * waitingForPanHeat. A press followed by a release switches it on and clears the instructions.
 * Update then fades the heat sprites in over one second, and the tween's completion sets mixState
 * to startMixing. When mixState later reaches waitingForScoop, Update fades the heat out and shows
 * the off sprite.
 */
using UnityEngine;

public class heaterPowerButtonClass : MonoBehaviour, ITouchable
{
    bool isActive = false;
    /// <summary>
    /// Set only by a press made in the waiting state, so a release with no matching press is
    /// ignored.
    /// </summary>
    bool isFocus = false;
    /// <summary>
    /// Drives Update through appearHeat, then waitForTurnOff, then done; after done, Update does
    /// nothing more.
    /// </summary>
    string state;
    public Sprite buttonOff, buttonOn;
    bool mustFocus = true;
    public bool MustFocus
    {
        get { return mustFocus; }
        set { }
    }

    public GameObject heatBase, heatPan;
    public instructionsTextClass instructionsText;

    public bool TouchBegan(Vector2 touchPosition)
    {
        if (globalScript.mixState == "waitingForPanHeat")
        {
            if (!isActive)
            {
                isFocus = true;
                GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f);
                GetComponent<AudioSource>().Play();
            }
        }
        return false;
    }

    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        return false;
    }

    public bool TouchEnded(Vector2 touchPosition)
    {
        if (globalScript.mixState == "waitingForPanHeat")
        {
            if (!isActive)
            {
                if (isFocus)
                {
                    GetComponent<SpriteRenderer>().sprite = buttonOn;
                    isActive = true;
                    instructionsText.changeText(string.Empty);
                    state = "appearHeat";
                }
                else
                {
                    return false;
                }
            }
        }
        // Every release reaches this line except one with no matching press during the wait, so
        // the tint is reset and focus is cleared in all other cases.
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        touchController.FocusObject = null;
        return false;
    }
    void doneHeatingUp()
    {
        globalScript.mixState = "startMixing";
    }
    void Update()
    {
        if (isActive)
        {
            if (state == "appearHeat")
            {
                heatBase.SetActive(true);
                heatPan.SetActive(true);
                // Alpha starts at zero so that the one-second LeanTween.alpha calls fade both
                // sprites in from invisible.
                heatBase.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0f);
                heatPan.GetComponent<SpriteRenderer>().color = new Vector4(1f, 1f, 1f, 0f);
                LeanTween.alpha(heatBase, 1f, 1f);
                LeanTween.alpha(heatPan, 1f, 1f).setOnComplete(doneHeatingUp);
                state = "waitForTurnOff";
            }
            else if (state == "waitForTurnOff")
            {
                if (globalScript.mixState == "waitingForScoop")
                {
                    LeanTween.alpha(heatBase, 0f, 1f);
                    LeanTween.alpha(heatPan, 0f, 1f);
                    GetComponent<SpriteRenderer>().sprite = buttonOff;
                    state = "done";
                }
            }
        }
    }

}
