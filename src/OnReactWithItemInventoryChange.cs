/*
 * When the given key matches itemKey, this applies each listed InventoryChangeObject in list order
 * and then fires onReactWithItem. ForceReact, from the context menu, does the same without the
 * check.
 */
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
        foreach (var inventoryChangeObject in inventoryChangeObjects)
            inventoryChangeObject.ChangeInventory();
        onReactWithItem?.Invoke();
    }
    public void ReactWithItem(string itemKey)
    {
        if (itemKey == this.itemKey)
            ForceReact();
    }
}
