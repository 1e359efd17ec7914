using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GlobalScripts 
{
public class AdditionalUIItemsController : MonoBehaviour
{
    #region MyRegion

    public static AdditionalUIItemsController Instance;

    public GameObject activeHint;

    public List<GameObject> hintButtons;

    public EmptyDelegate OnHintOpen;

    public EmptyDelegate OnHintClose;

    public bool hintIsShowing = false;
    #endregion

    public void Awake()
    {
    }

    public void Start()
    {
    }

    public void OnHintButtonPress(GameObject hint)
    {
        ChangeHintState(false);
        activeHint = hint;

        DeactivateAllHints();
        activeHint.SetActive(true);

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
    }

    public void DeactivateButtons(Hints hint)
    {
    }

    public void ChangeHintState(bool needToActivate)
    {
    }

    public void DeactivateAllHints()
    {
    }

    public delegate void EmptyDelegate ();
}
}
