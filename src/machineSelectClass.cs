/*
 * Lays its children out in a row, widthApartItems apart. While no child is focused, it moves
 * itself toward the shared finalScrollPosition at 20 units per second.
 */
using UnityEngine;

public class machineSelectClass : MonoBehaviour
{
    private float baseY;
    public float widthApartItems;
    public static int activePage;
    public static bool childIsFocused;
    /// <summary>
    /// Static so other scripts can set the target; Start seeds it with the current world position.
    /// </summary>
    public static Vector3 finalScrollPosition;
    float speedOfCentering = 20;
    void Start()
    {
        baseY = transform.localPosition.y;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            var childPos = child.localPosition;
            childPos.x = i * widthApartItems;
            child.localPosition = childPos;
        }
        finalScrollPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

    void Update()
    {
        // Only moves while the target's y equals the starting local y.
        if (!childIsFocused && finalScrollPosition.y == baseY)
        {
            float step = speedOfCentering * Time.deltaTime;
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, finalScrollPosition, step);
        }

    }
}
