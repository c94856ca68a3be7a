/*
 * Implements ITouchable with handlers that do nothing and return false, so an object carrying it
 * answers touch events without reacting to them.
 */
using UnityEngine;

public class blockTouchClass : MonoBehaviour, ITouchable
{
    bool mustFocus = true;
    public bool MustFocus
    {
        get { return mustFocus; }
        set { }
    }

    public bool TouchBegan(Vector2 touchPosition)
    {
        return false;
    }

    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        return false;
    }

    public bool TouchEnded(Vector2 touchPosition)
    {
        return false;
    }
}
