/*
 * Writes a fixed message to the Unity console when the component starts.
 */
using UnityEngine;

namespace Scene13Cell
{
    public class BlinkProcess : MonoBehaviour
    {
        private void Start()
        {
            Debug.Log("BLINK PROCESS");
        }
    }
}
