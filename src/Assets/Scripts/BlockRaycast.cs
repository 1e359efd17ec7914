/*
 * Consumes pointer-down presses here so parent objects' pointer-down handlers never receive them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BlockRaycast : MonoBehaviour, IPointerDownHandler, IEventSystemHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
