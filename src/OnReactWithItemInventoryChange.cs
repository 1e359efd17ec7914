using UnityEngine;

public class OnReactWithItemInventoryChange : MonoBehaviour, IItemReactable
{
    public string itemKey;
    public delegate void EmptyDelegate();
    public EmptyDelegate onReactWithItem;
    [ContextMenu("ForceReact")]
    private void ForceReact()
    {
    }
    public void ReactWithItem(string itemKey)
    {
    }
}
