/*
 * When a pointer is pressed over the object, this triggers every checkpoint-change component on
 * the same GameObject, says the configured dialog key, then raises OnReact.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
[RequireComponent(typeof(Image))]
public class OnColliderClickCheckpointChange : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
    public string showTextOnClick_key;
    public VoidDelegate OnReact;

    public void OnPointerDown(PointerEventData eventData)
    {
        ChangeCheckpoint();
    }

    public void ChangeCheckpoint()
    {
        foreach (AbstractCheckpointChangeObject changeObject in GetComponents<AbstractCheckpointChangeObject>())
            changeObject.ChangeChekpoint();
        // DialogManager.Say ignores an empty or null key, so no phrase is shown in that case.
        SimpleQuest.Instance.Dialogs.Say(showTextOnClick_key);
        OnReact?.Invoke();
    }

    public delegate void VoidDelegate();
}
