/*
 * Hides the assigned dolls object when the scene starts.
 */
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class DisableDollsOnLoad : MonoBehaviour
    {
        public GameObject dolls;
        
        private void Start()
        {
            dolls.SetActive(false);
        }
    }
}
