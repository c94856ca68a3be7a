/*
 * Draggable spoon that follows the finger while focused. On release it tweens back over half a
 * second to its start position, with x set to 0.
 */
using UnityEngine;

public class spoonClass : MonoBehaviour, ITouchable
{
    bool isFocus = false;
    bool mustFocus = true;
    public bool MustFocus
    {
        get { return mustFocus; }
        set { }
    }
    /// <summary>
    /// Taken in Start with x forced to 0, the same x that the mix controller tweens spoons to.
    /// </summary>
    Vector3 startPosition;

    public bool TouchBegan(Vector2 touchPosition)
    {
        isFocus = true;
        GetComponent<AudioSource>().Play();
        // Snaps to the touch at once, keeping its own z so the spoon's depth does not change.
        Vector3 touchPoint = Camera.main.ScreenToWorldPoint(touchPosition);
        touchPoint.z = transform.position.z;
        transform.position = touchPoint;
        return false;
    }

    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (!isFocus)
        {
            touchController.FocusObject = null;
            return false;
        }
        Vector3 touchPoint = Camera.main.ScreenToWorldPoint(touchPosition);
        touchPoint.z = transform.position.z;
        transform.position = touchPoint;
        return false;
    }

    public bool TouchEnded(Vector2 touchPosition)
    {
        if (!isFocus)
        {
            touchController.FocusObject = null;
            return false;
        }
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        touchController.FocusObject = null;
        LeanTween.move(gameObject, startPosition, .5f);
        return false;
    }

    void Start()
    {
        startPosition = transform.position;
        startPosition.x = 0;
    }
}
