/*
 * Loads a scene when the collider is pressed. Start subscribes the sibling SceneLoadByName.Load to
 * OnReact, so other OnReact subscribers also run on each press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(MeshCollider))]
public class OnColliderClickLoadScene : MonoBehaviour, IPointerDownHandler
{
    public bool resizeBoxColliderOnStart;
    public delegate void VoidDelegate();
    public VoidDelegate OnReact;
    private void Start()
    {
        OnReact += GetComponent<SceneLoadByName>().Load;
    }
    private void ClickPress()
    {
        OnReact?.Invoke();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        ClickPress();
    }
}
