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
    }

    public void ChangeCheckpoint()
    {
    }

    public delegate void VoidDelegate();
}
