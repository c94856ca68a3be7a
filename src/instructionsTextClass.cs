/*
 * Shows step instructions on a TextMesh, with a shadow TextMesh in its first child that always
 * gets the same text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class instructionsTextClass : MonoBehaviour
{
    private TextMesh thisTextMesh, shadowTextMesh;
    Vector3 baseScale;
    void Awake()
    {
        baseScale = transform.localScale;
        thisTextMesh = GetComponent<TextMesh>();
        shadowTextMesh = transform.GetChild(0).GetComponent<TextMesh>();
    }
    public void changeText(string text)
    {
        thisTextMesh.text = text;
        shadowTextMesh.text = text;
        // Each change pops the text from half its Awake scale back to full size with a bounce over
        // half a second.
        transform.localScale = new Vector3(baseScale.x * .5f, baseScale.y * .5f, 1);
        LeanTween.scale(gameObject, new Vector2(baseScale.x, baseScale.y), .5f).setEaseOutBounce();
    }
    public void changePosition(Vector3 newPos)
    {
        transform.position = newPos;
    }

}
