/*
 * Keeps the Scene10Hint button's HintSubnumber in step with the side being viewed and the number
 * of items taken. The right side always uses 0, and the left side uses itemCounter + 1.
 */
using System.Collections.Generic;
using GlobalScripts;
using UnityEngine;

namespace Scene10Kitchen 
{
public class Scene10HintChangeController : MonoBehaviour
{
    #region MyRegion

    public List<GameObject> changeHintObjects;

    public GameObject hintButton;

    int itemCounter = 0;

    bool item1PickedUp;
    bool item2PickedUp;
    bool item3PickedUp;

    #endregion

    // Start is called before the first frame update
    void Start()
    {
        FreeHintOn();
    }

    public void ToRightSide()
    {
        hintButton.GetComponent<Scene10Hint>().HintSubnumber = 0;
    }

    public void ToLeftSide()
    {
        hintButton.GetComponent<Scene10Hint>().HintSubnumber = itemCounter + 1;
    }

    public void ItemsTaken(string key)
    {
        itemCounter++;
        // The key is not used, so every call counts, including a repeat for the same item. For
        // example, two calls give a subnumber of 3.
        hintButton.GetComponent<Scene10Hint>().HintSubnumber = itemCounter + 1;
    }

    #region FreeHint
    void FreeHintOn()
    {
        hintButton.GetComponent<Scene10Hint>().FreeHintOn();
    }

    void FreeHintOff()
    {
        hintButton.active = false;
    }
    #endregion
}
}
