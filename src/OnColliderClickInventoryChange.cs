/*
 * Turns a press on this object's collider into an item pickup. The sibling InventoryChangeObject
 * is applied first. A default pickup sound then plays unless an OnClickSoundPlay component is
 * attached. Unless ignoreItemPickAnimation is set, a coroutine then plays the Animation, with a
 * callback before and after it.
 */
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
    private InventoryChangeObject inventoryChange;
    private Animation anim;
    private void Start()
    {
        inventoryChange = GetComponent<InventoryChangeObject>();
        anim = GetComponent<Animation>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        inventoryChange.ChangeInventory();
        PlayDefaultSoundIfNeeded();
        if (!ignoreItemPickAnimation)
            StartCoroutine(AnimationProcess());
    }
    private void PlayDefaultSoundIfNeeded()
    {
        if (GetComponent<OnClickSoundPlay>() == null)
            AudioManager.PlaySound(InventoryManager.Instance.defaultPickupSound);
    }
    private IEnumerator AnimationProcess()
    {
        onPickAnimationStart?.Invoke();
        anim.Play();
        // This checks each frame until playback stops, so onPickAnimationFinish fires only after
        // the clip ends.
        yield return new WaitWhile(() => anim.isPlaying);
        onPickAnimationFinish?.Invoke();
    }
}
