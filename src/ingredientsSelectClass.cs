/*
 * Runs the chocolate-making scene as a state machine held in globalScript.mixState, which the
 * stove and ingredient scripts also read or write. Start chooses the ingredient group, melted
 * sprite and final pan for the chosen chocolate, hides the others and animates the chosen ones in.
 * Update moves on once every ingredient has left its group, starts stirring when the stove sets
 * startMixing, and fades the melted chocolate in as the spoon stirs. For some chocolates it then
 * runs a scooping step. In the done state it waits two seconds and loads nextScene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ingredientsSelectClass : MonoBehaviour
{
    public instructionsTextClass instructionsText;
    public List<Sprite> meltedIngredients;
    public GameObject mixSpoon, scoopSpoon, emptySprite, pan, finalPanGroup;
    Vector3 finalPanPosition;
    GameObject finalPanObject;
    Collider2D finalPanCollider;
    GameObject finalPanChocolate;
    GameObject activeChild;
    Sprite activeMeltedChocolate;
    SpriteRenderer activeMeltedRenderer;
    GameObject activeMeltedObj;
    Vector3 oldMixSpoonPos;
    string nameOfActiveChocolate;
    string state;
    float countToNextScene;
    AudioSource[] audioSFX;
    /// <summary>
    /// True for chocolates that go straight to their own scene after mixing, skipping the scooping
    /// step.
    /// </summary>
    bool stopAferPan;
    string nextScene;
    void Start()
    {
        print(globalScript.objectChosen);
        // Start also sets mixState to waitingForItems, the state that the ingredient drag and
        // stove steps build on.
        globalScript.showFullScreenAd();
        audioSFX = GetComponents<AudioSource>();
        globalScript.mixState = "waitingForItems";
        nameOfActiveChocolate = globalScript.objectChosen;
        // With no chosen object, falls back to choco_crisp. That name is not in the list below, so
        // it goes through scooping.
        if (nameOfActiveChocolate == null)
            nameOfActiveChocolate = "choco_crisp";
        print(nameOfActiveChocolate);
        if (nameOfActiveChocolate == "rounds" || nameOfActiveChocolate == "bubbly" || nameOfActiveChocolate == "galaxy" || nameOfActiveChocolate == "royal"
            || nameOfActiveChocolate == "choco" || nameOfActiveChocolate == "choco_caramelnut" || nameOfActiveChocolate == "choco_stix"
            || nameOfActiveChocolate == "choco_wafer" || nameOfActiveChocolate == "choco_orange")
        {
            stopAferPan = true;
            if (nameOfActiveChocolate == "choco")
                nextScene = "scrapeChocoScene";
            else if (nameOfActiveChocolate == "royal")
                nextScene = "royalScrapeChocoScene";
            else if (nameOfActiveChocolate == "galaxy")
                nextScene = "galaxyChocoScene";
            else if (nameOfActiveChocolate == "bubbly")
                nextScene = "bubblyChocoScene";
            else if (nameOfActiveChocolate == "rounds")
                nextScene = "roundCupChocoScene";
            else if (nameOfActiveChocolate == "choco_caramelnut")
                nextScene = "caramelChocoScene";
            else if (nameOfActiveChocolate == "choco_stix")
                nextScene = "stixChocoScene";
            else if (nameOfActiveChocolate == "choco_wafer")
                nextScene = "waferChocoScene";
            else if (nameOfActiveChocolate == "choco_orange")
                nextScene = "orangeChocoScene";
        }
        else
        {
            stopAferPan = false;
        }
        Transform foundChild = transform.Find(nameOfActiveChocolate);
        GameObject childObject = foundChild != null ? foundChild.gameObject : null;
        if (childObject == null)
        {
            // If no child has the chosen name, the first child is used.
            childObject = transform.GetChild(0).gameObject;
        }
        // meltedIngredients is indexed in step with these children, so it must hold an entry at
        // the chosen child's index.
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            child.SetActive(false);
            if (child == childObject)
            {
                activeMeltedChocolate = meltedIngredients[i];
            }
        }
        Transform foundPan = finalPanGroup.transform.Find(nameOfActiveChocolate);
        finalPanObject = foundPan != null ? foundPan.gameObject : null;
        if (finalPanObject == null)
        {
            finalPanObject = finalPanGroup.transform.GetChild(0).gameObject;
        }
        for (int i = 0; i < finalPanGroup.transform.childCount; i++)
        {
            var panChild = finalPanGroup.transform.GetChild(i).gameObject;
            panChild.SetActive(false);
        }
        childObject.SetActive(true);
        finalPanObject.SetActive(true);
        finalPanPosition = finalPanObject.transform.position;
        var moveSpot = childObject.transform.position;
        // The group starts 15 units to the right and slides to x = 0 over one second. Each
        // ingredient inside turns from -90 degrees back to upright at the same time.
        moveSpot.x += 15;
        childObject.transform.position = moveSpot;
        LeanTween.moveX(childObject, 0, 1f).setEaseOutQuad();
        for (int i = 0; i < childObject.transform.childCount; i++)
        {
            GameObject ingredient = childObject.transform.GetChild(i).gameObject;
            ingredient.transform.Rotate(Vector3.back * 90);
            LeanTween.rotateZ(ingredient, 0f, 1f).setEaseOutQuad();
        }
        activeChild = childObject;
        var movespotPan = finalPanObject.transform.position;
        // The final pan waits 5 units below its real position, which finalPanPosition keeps. It
        // rises back when scooping begins.
        movespotPan.y -= 5;
        finalPanObject.transform.position = movespotPan;
        // Expects the pan's first child to hold the drop-zone collider and its second child to
        // hold the chocolate fill that grows as scoops land.
        finalPanCollider = finalPanObject.transform.GetChild(0).GetComponent<Collider2D>();
        finalPanChocolate = finalPanObject.transform.GetChild(1).gameObject;
        instructionsText.changeText("Drag and drop to\nmix the ingredients!");
    }
    void Update()
    {
        if (globalScript.mixState == "waitingForItems")
        {
            // Ingredients leave the group by being reparented to the pan or destroyed after
            // pouring, so this check passes once all of them are used.
            if (activeChild.transform.childCount <= 0)
            {
                globalScript.mixState = "waitingForPanHeat";
                instructionsText.changeText("Power the Stove ON!");
            }
        }
        else if (globalScript.mixState == "startMixing")
        {
            // Turns the spoon to -90 degrees whatever its current angle, then tweens it upright
            // and to x = 0. oldMixSpoonPos is seeded here and later holds the spoon tip's last
            // stirring position.
            var rotate = Vector3.back * 90;
            rotate.z -= mixSpoon.transform.localEulerAngles.z;
            mixSpoon.transform.Rotate(rotate);
            oldMixSpoonPos = mixSpoon.transform.position;
            LeanTween.rotateZ(mixSpoon, 0f, .5f).setEaseOutQuad();
            LeanTween.moveX(mixSpoon, 0f, .5f).setEaseOutQuad();
            globalScript.mixState = "waitingForMix";
            instructionsText.changeText("Mix the Ingredients!");
            // The melted sprite is created fully transparent on the pan, at sorting order 15 and
            // scale 0.38; stirring raises its alpha.
            var emptyChocolate = Instantiate(emptySprite);
            var emptyRenderer = emptyChocolate.GetComponent<SpriteRenderer>();
            emptyRenderer.sprite = activeMeltedChocolate;
            emptyRenderer.sortingOrder = 15;
            emptyRenderer.color = new Vector4(1f, 1f, 1f, 0f);
            emptyChocolate.transform.parent = pan.transform;
            emptyChocolate.transform.localPosition = new Vector3(0f, 0f, emptyChocolate.transform.position.z);
            emptyChocolate.transform.localScale = new Vector3(.38f, .38f, 1f);
            activeMeltedObj = emptyChocolate;
            activeMeltedRenderer = emptyRenderer;
        }
        else if (globalScript.mixState == "waitingForMix")
        {
            var movePos = mixSpoon.transform.GetChild(0).position;
            // A frame counts as stirring only when the spoon's first child has moved since the
            // last stir and lies inside the melted sprite's bounds.
            if (!Vector3.Equals(movePos, oldMixSpoonPos) && activeMeltedRenderer.bounds.Contains(new Vector2(movePos.x, movePos.y)))
            {
                if (!audioSFX[0].isPlaying)
                {
                    audioSFX[0].Play();
                }
                Color alphaColor = activeMeltedRenderer.color;
                // Each stirring frame adds 0.01 alpha and 2 degrees of spin, so about 100 such
                // frames finish the mix.
                alphaColor.a += .01f;
                activeMeltedRenderer.color = alphaColor;
                activeMeltedObj.transform.Rotate(Vector3.forward * 2);
                oldMixSpoonPos = movePos;
                if (alphaColor.a >= 1)
                {
                    if (audioSFX[0].isPlaying)
                    {
                        audioSFX[0].Stop();
                    }
                    // Hides the pan's children from second-to-last down to index 1. This leaves
                    // the first child and the last one, which is the melted sprite parented most
                    // recently.
                    for (int i = pan.transform.childCount - 2; i > 0; i--)
                    {
                        pan.transform.GetChild(i).gameObject.SetActive(false);
                    }
                    touchController.FocusObject = null;
                    // The mix spoon is destroyed after focus is cleared, so no further drag
                    // reaches it.
                    DestroyImmediate(mixSpoon);
                    var rotate = Vector3.back * 90;
                    rotate.z -= scoopSpoon.transform.localEulerAngles.z;
                    float rotateEnd = 117;
                    if (!stopAferPan)
                    {
                        scoopSpoon.transform.Rotate(rotate);
                        LeanTween.rotateZ(scoopSpoon, rotateEnd, .5f).setEaseOutQuad();
                        LeanTween.moveX(scoopSpoon, 0f, .5f).setEaseOutQuad();
                        globalScript.mixState = "waitingForScoop";
                        var instructionsMovePos = scoopSpoon.transform.position;
                        instructionsMovePos.y -= 1.35f;
                        // Places the instructions 1.35 units below the scoop spoon, centred
                        // horizontally.
                        instructionsMovePos.x = 0;
                        instructionsText.changePosition(instructionsMovePos);
                        LeanTween.moveY(finalPanObject, finalPanPosition.y, .5f).setEaseOutQuad();
                        // The pan fill starts at scale 0.01 and gains 0.25 for each delivered
                        // scoop.
                        finalPanChocolate.transform.localScale = new Vector3(.01f, .01f, 1);
                        instructionsText.changeText("Scoop the Chocolate\nin the Pan!");
                    }
                    else
                    {
                        globalScript.mixState = "done";
                        instructionsText.changeText("Well Done!");
                        countToNextScene = 0;
                    }
                }
            }
            else
            {
                if (audioSFX[0].isPlaying)
                {
                    audioSFX[0].Stop();
                }
            }
        }
        else if (globalScript.mixState == "waitingForScoop")
        {
            var scoopPos = scoopSpoon.transform.GetChild(0).position;
            // A spoon holding only its tip child is empty. Touching the melted sprite adds a blob
            // as the second child and shrinks the melted sprite by 0.05.
            if (scoopSpoon.transform.childCount <= 1 && activeMeltedRenderer.bounds.Contains(new Vector2(scoopPos.x, scoopPos.y)))
            {
                GameObject chocolateBlob = Instantiate(emptySprite);
                chocolateBlob.transform.parent = scoopSpoon.transform;
                var chocolateRenderer = chocolateBlob.GetComponent<SpriteRenderer>();
                chocolateRenderer.sprite = activeMeltedRenderer.GetComponent<SpriteRenderer>().sprite;
                chocolateRenderer.sortingOrder = 20;
                chocolateBlob.transform.localScale = new Vector3(.25f, .25f, 1);
                Vector3 blobMovePos = scoopSpoon.transform.GetChild(0).position;
                chocolateBlob.transform.position = blobMovePos;
                Vector3 meltedScale = activeMeltedObj.transform.localScale;
                meltedScale.x -= .05f;
                meltedScale.y -= .05f;
                activeMeltedObj.transform.localScale = meltedScale;
            }
            else if (scoopSpoon.transform.childCount == 2)
            {
                if (finalPanCollider.bounds.Contains(new Vector2(scoopPos.x, scoopPos.y)))
                {
                    DestroyImmediate(scoopSpoon.transform.GetChild(1).gameObject);
                    Vector3 addChocolateScale = finalPanChocolate.transform.localScale;
                    addChocolateScale.x += .25f;
                    addChocolateScale.y += .25f;
                    finalPanChocolate.transform.localScale = addChocolateScale;
                    audioSFX[1].Play();
                    if (addChocolateScale.x >= 1f)
                    {
                        DestroyImmediate(scoopSpoon);
                        globalScript.mixState = "done";
                        instructionsText.changeText("Well Done!");
                        nextScene = "chocolateFridgeScene";
                        countToNextScene = 0;
                    }
                }
            }
        }
        else if (globalScript.mixState == "done")
        {
            countToNextScene += Time.deltaTime;
            // Two seconds after done is reached, loads the next scene: the one chosen in Start for
            // chocolates that skip scooping, otherwise chocolateFridgeScene.
            if (countToNextScene > 2)
            {
                SceneManager.LoadScene(nextScene);
            }
        }
    }
}
