using System.Collections.Generic;
using UnityEngine;

public class OnReactWithItemInventoryChange : MonoBehaviour, IItemReactable
{
    public string itemKey;
    public List<InventoryChangeObject> inventoryChangeObjects;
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
