/*
 * Holds one inventory entry's inspector-set data: a lookup key, an icon, and an optional combine
 * rule naming a partner item key and a result item key, exposed through read-only properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    [SerializeField]
    public string key;
    [SerializeField]
    public Sprite icon;
    /// <summary>
    /// Nothing here checks this flag, so CombineItemKey and ResultItemKey return whatever was set
    /// even when it is false.
    /// </summary>
    [SerializeField]
    private bool canCombine;
    [SerializeField]
    private string combineItemKey;
    [SerializeField]
    private string resultItemKey;
    public string Key
    {
        get
        {
            return key;
        }
    }
    public Sprite Icon
    {
        get
        {
            return icon;
        }
    }
    public bool CanCombine
    {
        get
        {
            return canCombine;
        }
    }
    public string CombineItemKey
    {
        get
        {
            return combineItemKey;
        }
    }
    public string ResultItemKey
    {
        get
        {
            return resultItemKey;
        }
    }
}
