using UnityEngine;

public class OnReactWithItemCheckpointChange : MonoBehaviour, IItemReactable
{
    public event ReactWithItemAction OnReact;
    public string itemKey;
    public string dialogAfterUsage_key;
    public bool doorObject;

    public void ReactWithItem(string itemKey)
    {
    }

    public delegate void ReactWithItemAction();
}
