/*
 * Tracks which items from a configured catalogue the player owns, storing ownership as PlayerPrefs
 * integer flags named by a prefix plus the item key. Init rebuilds the owned list from those
 * flags, so it must run before any query. Add and remove update the list and the flag, then raise
 * the matching event.
 */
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
    private List<InventoryItem> playerItems = new List<InventoryItem>();
    public void Init()
    {
        // Only items whose flag equals 1 are restored, and stored flags for keys missing from the
        // catalogue are ignored.
        playerItems = items.FindAll(x => PlayerPrefs.GetInt(PREFIX_FOR_SERIALIZATION + x.Key) == 1);
    }
    public InventoryItem GetItemByKey(string key)
    {
        return items.Find(x => x.Key == key);
    }
    public ReadOnlyCollection<InventoryItem> GetAllExistingItems()
    {
        return new ReadOnlyCollection<InventoryItem>(items);
    }
    public List<InventoryItem> GetAllItemsInPlayerInventory()
    {
        // Returns the live list, so changes made by callers alter the inventory without touching
        // PlayerPrefs.
        return playerItems;
    }
    public bool PlayerHasItem(string key)
    {
        return playerItems.Exists(x => x.Key == key);
    }
    public void AddItemToPlayerInventory(string key)
    {
        // Nothing checks for an owned key, so adding it again appends a second entry.
        playerItems.Add(GetItemByKey(key));
        PlayerPrefs.SetInt(PREFIX_FOR_SERIALIZATION + key, 1);
        OnItemAdded(key);
    }
    public void RemoveItemFromPlayerInventory(string key)
    {
        // Removes every entry with this key, including duplicates.
        playerItems.RemoveAll(x => x.Key == key);
        PlayerPrefs.DeleteKey(PREFIX_FOR_SERIALIZATION + key);
        OnItemRemoved(key);
    }
    public void ChangeItem(string key, InventoryItemAction action)
    {
        // Any action other than ADD removes the item.
        if (action == InventoryItemAction.ADD)
            AddItemToPlayerInventory(key);
        else
            RemoveItemFromPlayerInventory(key);
    }
    public void RemoveAllItems()
    {
        // Each call removes every entry with that key, so the loop ends after one removal event
        // per distinct key.
        while (playerItems.Count > 0)
            RemoveItemFromPlayerInventory(playerItems[0].Key);
    }
}
