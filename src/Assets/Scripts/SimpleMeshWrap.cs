using System.Collections.Generic;
using UnityEngine;

namespace Scene11Loft
{
public class Scene11HintChangeController : MonoBehaviour
{
    #region MyRegion

    public List<GameObject> changeHintObjects;

    public GameObject hintButton;

    int itemCounter = 0;

    bool item1PickedUp;
    bool item2PickedUp;
    bool item3PickedUp;
    bool item4PickedUp;
    bool closeBox;
    bool meatBox;

    public bool watchAd;
    
    #endregion
    // Start is called before the first frame update
    void Start()
    {
    }

    public void ToLeftSide()
    {
    }

    public void ToStartSide()
    {
    }

    public void ToLoftSecondPart()
    {
    }

    public void ToRobotGame()
    {
    }

    public void ToZoomSwitcher()
    {
    }

    public void OutOfZoomSwitcher()
    {
    }

    public void FromSwitcherToMainScreen()
    {
    }

    public void ToSwitcher()
    {
    }

    public void PutMeatToBox()
    {
    }

    public void CloseBox()
    {
    }

    public void OnCruthUse()
    {
    }

    public void SwitcherPassed()
    {
    }

    public void RobotGamePowerOn()
    {
    }

    public void RobotGameWin()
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
    }

    #endregion
}
}
