using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(OnColliderClickCheckpointChange))]
[RequireComponent(typeof(Image))]
public class OnStartSceneSayPhrase : MonoBehaviour
{
    public bool showOnce;

    private void Start()
    {
    }
}
