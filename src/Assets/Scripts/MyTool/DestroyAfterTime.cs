using System.Collections;
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public void Init()
    {
    }

    public void Init(float destroyTime)
    {
    }
    private IEnumerator DestroyObject(float destroyTime)
    {
        return null;
    }
}
