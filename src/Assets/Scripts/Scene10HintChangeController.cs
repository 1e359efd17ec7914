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
    }

    public void ToRightSide()
    {
    }

    public void ToLeftSide()
    {
    }

    public void ItemsTaken(string key)
    {
    }

    #region FreeHint
    void FreeHintOn()
    {
    }

    void FreeHintOff()
    {
        hintButton.active = false;
    }
    #endregion
}
}
