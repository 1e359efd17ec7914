using System.Collections;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(MeshCollider))]
public class OnColliderClickInventoryChange : MonoBehaviour, IPointerDownHandler
{
    [SerializeField]
    private GameObject inventory;
    public bool ignoreItemPickAnimation;
    public Action onPickAnimationStart;
    public Action onPickAnimationFinish;
    private void Start()
    {
    }
    public void OnPointerDown(PointerEventData eventData)
    {
    }
    private void PlayDefaultSoundIfNeeded()
    {
    }
    private IEnumerator AnimationProcess()
    {
        yield return null;
    }
}
