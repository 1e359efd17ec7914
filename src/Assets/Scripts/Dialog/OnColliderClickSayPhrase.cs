/*
 * Says dialogKey through the dialog manager whenever a pointer is pressed on this object. An empty
 * key shows nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(PolygonCollider2D))]
[RequireComponent(typeof(Image))]
public class OnColliderClickSayPhrase : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
    public string dialogKey;

    public void OnPointerDown(PointerEventData eventData)
    {
        SimpleQuest.Instance.Dialogs.Say(dialogKey);
    }
}
