/*
 * Clicking the object's collider plays its Animation after a one-second delay, and each click
 * starts its own delayed play.
 */
using System.Collections;
using UnityEngine;

namespace Scene2HouseMainDoor
{
    public class WindowTrigger : MonoBehaviour
    {
        public void OnMouseDown()
        {
            StartCoroutine(AnimProcess());
        }
        private IEnumerator AnimProcess()
        {
            yield return new WaitForSeconds(1);
            GetComponent<Animation>().Play();
        }
    }
}
