/*
 * Plays the attached Animation once at Start and waits for it to end. It then shows wireBare,
 * hides wireInit and calls onAction if one is set.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Scene11Loft
{
public class StripperReaction : MonoBehaviour
{
    public GameObject wireInit;

    public GameObject wireBare;

    public Action onAction;

    private Animation anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();

        StartCoroutine(StripperProcess());
    }

    IEnumerator StripperProcess()
    {
        anim.Play();
        // One fixed step passes before isPlaying is polled, once per frame.
        yield return new WaitForFixedUpdate();
        while (anim.isPlaying)
        {
            yield return null;
        }

        wireBare.active = true;
        wireInit.active = false;

        anim.Stop();
        if (onAction != null)
            onAction();
    }
}
}
