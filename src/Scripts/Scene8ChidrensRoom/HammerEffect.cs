/*
 * Only exposes a hammer effect prefab slot in the Inspector and has no behaviour of its own.
 */
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class HammerEffect : MonoBehaviour
    {
        [SerializeField]
        private GameObject hammerEffectPrefab;
    }
}
