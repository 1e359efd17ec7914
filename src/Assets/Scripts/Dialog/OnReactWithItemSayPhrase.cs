/*
 * Says dialogKey when the item used on this object matches itemKey. Any other item is ignored.
 */
using UnityEngine;

[RequireComponent(typeof(OnReactWithItemCheckpointChange))]
public class OnReactWithItemSayPhrase : MonoBehaviour, IItemReactable
{
    public string itemKey;
    public string dialogKey;

    public void ReactWithItem(string itemKey)
    {
        if (itemKey == this.itemKey)
            SimpleQuest.Instance.Dialogs.Say(dialogKey);
    }
}
