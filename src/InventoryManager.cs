using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.ObjectModel;

public class InventoryManager : MonoBehaviour
{
    private const string PREFIX_FOR_SERIALIZATION = "ITEMS_";
    [SerializeField]
    public List<InventoryItem> items = default;
    public AudioClip defaultPickupSound;
    public event Action<string> OnItemAdded = delegate { };
    public event Action<string> OnItemRemoved = delegate { };
    public delegate void VoidDelegate(string key);
    public VoidDelegate onItemAddedHintChange;
    public static InventoryManager Instance => SimpleQuest.Instance.Inventory;
    public void Init()
    {
    }
    public InventoryItem GetItemByKey(string key)
    {
        return items.Find(x => x.Key == key);
    }
    public System.Collections.ObjectModel.ReadOnlyCollection<InventoryItem> GetAllExistingItems()
    {
        ReadOnlyCollection<InventoryItem> items = new ReadOnlyCollection<InventoryItem>(this.items);
        return items;
    }
    public List<InventoryItem> GetAllItemsInPlayerInventory()
    {
        return null;
    }
    public bool PlayerHasItem(string key)
    {
        return new List<InventoryItem>().Exists(x => x.Key == key);
    }
    public void AddItemToPlayerInventory(string key)
    {
        OnItemAdded(key);
    }
    public void RemoveItemFromPlayerInventory(string key)
    {
        OnItemRemoved(key);
    }
    public void ChangeItem(string key, InventoryItemAction action)
    {
        if (action == InventoryItemAction.ADD)
            AddItemToPlayerInventory(key);
        else
            RemoveItemFromPlayerInventory(key);
    }
    public void RemoveAllItems()
    {
    }
}
