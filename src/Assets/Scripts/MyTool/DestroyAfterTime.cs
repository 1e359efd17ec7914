/*
 * Destroys its GameObject after a delay given in seconds. The parameterless Init uses a delay of
 * zero.
 */
using System.Collections;
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public void Init()
    {
        // A zero wait still yields the coroutine, so the destruction happens on a later frame, not
        // inside this call.
        Init(0);
    }

    public void Init(float destroyTime)
    {
        StartCoroutine(DestroyObject(destroyTime));
    }
    private IEnumerator DestroyObject(float destroyTime)
    {
        yield return new WaitForSeconds(destroyTime);
        Destroy(gameObject);
    }
}
