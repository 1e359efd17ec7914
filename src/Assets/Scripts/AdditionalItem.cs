/*
 * Shows or hides the items tagged with one Hints value; taking one hides all items with that tag
 * and closes the hint.
 */
using UnityEngine;

namespace GlobalScripts
{
public class AdditionalItem : MonoBehaviour
{
    public Hints hint;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void TakeHint()
    {
        AdditionalUIItemsController.Instance.DeactivateButtons(hint);
        AdditionalUIItemsController.Instance.ChangeHintState(false);
    }
}

/// <summary>
/// Order matters, because HintButton hintsMap indexes are cast to these values.
/// </summary>
public enum Hints
{
    NONE,
    BATTERY,
    GARBAGE,
    WRENCH,
    KITCHEN_SINK
}
}
