/*
 * When the matching item is used on this object, this triggers each checkpoint-change component on
 * it, says the after-usage dialog and raises OnReact. Any other item key does nothing.
 */
using UnityEngine;

public class OnReactWithItemCheckpointChange : MonoBehaviour, IItemReactable
{
    public event ReactWithItemAction OnReact;
    public string itemKey;
    public string dialogAfterUsage_key;
    public bool doorObject;

    public void ReactWithItem(string itemKey)
    {
        if (itemKey != this.itemKey)
            return;
        foreach (AbstractCheckpointChangeObject changeObject in GetComponents<AbstractCheckpointChangeObject>())
            changeObject.ChangeChekpoint();
        SimpleQuest.Instance.Dialogs.Say(dialogAfterUsage_key);
        OnReact?.Invoke();
    }

    public delegate void ReactWithItemAction();
}
