/*
 * Runs the piano game's win sequence. StartWinProcess starts a coroutine that waits one second,
 * then fires the screamer through the shared ScaryScreamerController instance with the StrachText
 * icon and 0.5. It then activates the skeleton, the skeleton scene caller and the screamer sound
 * objects.
 */
using UnityEngine;
using System.Collections;
using GlobalScripts;

namespace Scene9Bedroom
{
    public class PianoGameWinProcessController : MonoBehaviour
    {
        [SerializeField] private GameObject pianoCollider;
        [SerializeField] private GameObject pianoContainer;
        [SerializeField] private GameObject skeletonObject;
        [SerializeField] private GameObject skeletonSceneCaller;
        [SerializeField] private GameObject screamerSoundController;

        public void StartWinProcess()
        {
            StartCoroutine(WinProcess());
        }

        private IEnumerator WinProcess()
        {
            // WaitForSeconds uses scaled time, so this delay stretches or halts if Time.timeScale
            // changes.
            yield return new WaitForSeconds(1);
            ScaryScreamerController.instance.ScreamOn(ScreamerIcon.StrachText, 0.5f);
            skeletonObject.SetActive(true);
            skeletonSceneCaller.SetActive(true);
            screamerSoundController.SetActive(true);
        }
    }
}
