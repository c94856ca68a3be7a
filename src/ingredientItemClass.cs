/*
 * Draggable ingredient for the mixing pan. While held it draws one sorting layer higher and
 * follows the finger. Released inside the pan's bounds, it commits; released anywhere else, it
 * tweens back to the local position stored in Start. Sugar, water and vanilla are tipped over the
 * pan and poured as particles, then destroyed. Other ingredients slide to the pan centre and are
 * reparented under it.
 */
using UnityEngine;

public class ingredientItemClass : MonoBehaviour, ITouchable
{
    bool isFocus = false;
    bool mustFocus = true;
    Vector3 startTouch, startPosition;
    /// <summary>
    /// Set once the item lands in the pan, which turns every touch handler into a no-op during and
    /// after its drop animation.
    /// </summary>
    bool isDoneTouch = false;

    public bool MustFocus
    {
        get { return mustFocus; }
        set { }
    }
    public SpriteRenderer pan;
    public Sprite particle;
    public GameObject particlePrefab;

    bool canDropItems = false;
    int itemsCount = 0;
    float itemsTime = 0;

    SpriteRenderer thisRenderer;

    /// <summary>
    /// Filled in Start from the object's AudioSource components. Index 0 plays on press, 1 on
    /// landing and for each particle, and 2 while water pours, so water needs at least three
    /// sources.
    /// </summary>
    AudioSource[] audioSFX;

    public bool TouchBegan(Vector2 touchPosition)
    {
        if (isDoneTouch) return false;
        isFocus = true;
        GetComponent<SpriteRenderer>().color = new Color(.7f, .7f, .7f);
        audioSFX[0].Play();
        // Raised for the drag and lowered again on release, so the dragged item draws above its
        // neighbours.
        thisRenderer.sortingOrder += 1;
        startTouch = Camera.main.ScreenToWorldPoint(touchPosition);
        startTouch.z = transform.position.z;
        transform.position = startTouch;
        return false;
    }

    public bool TouchMoved(Vector2 touchPosition, bool isInBounds)
    {
        if (isDoneTouch) return false;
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
        if (isDoneTouch) return false;
        if (!isFocus)
        {
            touchController.FocusObject = null;
            return false;
        }
        GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        touchController.FocusObject = null;
        Vector3 touchPoint = Camera.main.ScreenToWorldPoint(touchPosition);
        touchPoint.z = transform.position.z;
        transform.position = touchPoint;
        thisRenderer.sortingOrder -= 1;
        if (pan.bounds.Contains(touchPoint))
        {
            isDoneTouch = true;
            if (transform.name == "sugar" || transform.name == "water" || transform.name == "vanilla")
            {
                thisRenderer.sortingOrder += 1;
                // Moves the item 0.25 units inside the pan's right edge and 2.5 units above its
                // centre. The 90-degree tilt then ends by calling startDropItems.
                LeanTween.move(gameObject, new Vector2(pan.bounds.max.x - 0.25f, pan.bounds.center.y + 2.5f), 1f).setEaseOutQuad();
                LeanTween.rotateZ(gameObject, 90f, 1f).setEaseOutQuad().setOnComplete(startDropItems);
            }
            else
            {
                audioSFX[1].Play();
                LeanTween.move(gameObject, new Vector2(pan.bounds.center.x, pan.bounds.center.y), 0.25f).setEaseOutQuad();
                // Reparenting also removes the item from its ingredient group. The mix controller
                // waits for that group's child count to reach zero.
                transform.parent = pan.transform;
            }
        }
        else
        {
            LeanTween.moveLocal(gameObject, new Vector2(startPosition.x, startPosition.y), 0.25f).setEaseOutQuad();
        }
        return false;
    }
    void startDropItems()
    {
        canDropItems = true;
        itemsCount = 0;
        itemsTime = 0;
        if (transform.name == "water") audioSFX[2].Play();
    }
    void destroyThisObject() { DestroyImmediate(gameObject); }
    void Update()
    {
        if (canDropItems)
        {
            itemsTime += Time.deltaTime;
            // Spawns one particle per quarter second. Subtracting instead of resetting keeps
            // leftover time; for example, 0.27 leaves 0.02 toward the next particle.
            if (itemsTime > 0.25f)
            {
                itemsTime -= 0.25f;
                itemsCount += 1;
                GameObject particleObj = Instantiate(particlePrefab);
                SpriteRenderer particleRenderer = particleObj.GetComponent<SpriteRenderer>();
                particleRenderer.sortingOrder = thisRenderer.sortingOrder - 2;
                particleRenderer.sprite = particle;
                particleObj.transform.position = new Vector3(thisRenderer.bounds.min.x, thisRenderer.bounds.min.y, transform.position.z);
                particleObj.transform.localScale = new Vector3(.01f, .01f, 1f);
                particleObj.transform.parent = pan.transform;
                LeanTween.scale(particleObj, new Vector2(.5f, .5f), 0.5f);
                LTDescr particleTween = LeanTween.move(particleObj, new Vector2(pan.bounds.center.x, pan.bounds.center.y), 1f);
                if (transform.name != "water") audioSFX[1].Play();
                // The fourth particle ends the pour. It stays, grows to full size after a
                // one-second delay, and its completion destroys the item. The first three
                // particles are destroyed when their move finishes.
                if (itemsCount >= 4)
                {
                    if (transform.name == "water") audioSFX[2].Stop();
                    canDropItems = false;
                    LeanTween.scale(particleObj, new Vector2(1f, 1f), 0.5f).setDelay(1f).setOnComplete(destroyThisObject);
                }
                else
                {
                    particleTween.setDestroyOnComplete(true);
                }
            }
        }
    }

    void Start()
    {
        audioSFX = GetComponents<AudioSource>();
        startPosition = transform.localPosition;
        thisRenderer = GetComponent<SpriteRenderer>();
    }
}
