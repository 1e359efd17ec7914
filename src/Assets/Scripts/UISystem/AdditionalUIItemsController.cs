/*
 * Shows the pressed hint button and hides the other buttons. It then either hands the press to
 * that button's scene handler or reveals the AdditionalItem objects for each flagged hint. Open
 * and close events fire through ChangeHintState, which AdditionalItem.TakeHint also calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GlobalScripts 
{
public class AdditionalUIItemsController : MonoBehaviour
{
    #region MyRegion

    /// <summary>
    /// This is assigned in Awake, so other scripts can use it only after Awake has run. If there is
    /// more than one instance, the last one to wake replaces the others.
    /// </summary>
    public static AdditionalUIItemsController Instance;

    public GameObject activeHint;

    public List<GameObject> hintButtons;

    public EmptyDelegate OnHintOpen;

    public EmptyDelegate OnHintClose;

    public bool hintIsShowing = false;
    #endregion

    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
        DeactivateAllHints();
    }

    public void OnHintButtonPress(GameObject hint)
    {
        ChangeHintState(false);
        activeHint = hint;

        DeactivateAllHints();
        activeHint.SetActive(true);

        // Each index holding 1 is cast to Hints. For a scene hint, only the first such index is
        // used: a map of {0,1,1} calls only HintButtonPress(1).
        for (int i = 0; i < hint.GetComponent<HintButton>().hintsMap.Length; i++)
        {
            if (hint.GetComponent<HintButton>().hintsMap[i] == 1)
            {
                if (hint.GetComponent<HintButton>().isItSceneHint)
                {
                    hint.GetComponent<HintButton>().HintButtonPress(i);
                    return;
                }
                ActivateButtons((Hints) i);
            }
        }
    }

    public void ActivateButtons(Hints hint)
    {
        // Passing true also finds inactive objects, which is needed because the items are hidden
        // until now.
        foreach (AdditionalItem item in FindObjectsOfType<AdditionalItem>(true))
            if (item.hint == hint) item.gameObject.SetActive(true);
        ChangeHintState(true);
    }

    public void DeactivateButtons(Hints hint)
    {
        foreach (AdditionalItem item in FindObjectsOfType<AdditionalItem>(true))
            if (item.hint == hint) item.gameObject.SetActive(false);
    }

    public void ChangeHintState(bool needToActivate)
    {
        hintIsShowing = needToActivate;
        EmptyDelegate onChange = needToActivate ? OnHintOpen : OnHintClose;
        if (onChange != null) onChange();
    }

    public void DeactivateAllHints()
    {
        foreach (GameObject hintButton in hintButtons)
            hintButton.SetActive(false);
    }

    public delegate void EmptyDelegate ();
}
}
