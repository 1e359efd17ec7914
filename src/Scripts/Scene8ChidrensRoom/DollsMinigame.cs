/*
 * Runs the dolls puzzle's win check and records the result both in a static flag and in a scene
 * checkpoint. Awake merges the saved checkpoint into isWin before Start reads it, so a scene that
 * was already won moves the camera straight to zoomedPosition. CheckDolls is the entry point: it
 * reorders drawing and asks every DollSlot under this object. On success it saves the checkpoint,
 * zooms and raises onWin.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using GlobalScripts;

namespace Scene8ChidrensRoom
{
    public class DollsMinigame : MonoBehaviour
    {
        [SerializeField] private string winDollsMinigameCheckpoint; 
        /// <summary>
        /// Static, so it is shared by every instance and kept across scene reloads; the code here
        /// only ever sets it to true.
        /// </summary>
        public static bool isWin;

        public GameObject standartPosition;
        public GameObject zoomedPosition;
        
        public GameObject toGameObject;
        public GameObject fromGameObject;

        public AudioClip sound;

        public Action onWin;
        
        private void Awake()
        {
            // The |= operator keeps an earlier true value even when the checkpoint reads false.
            isWin |= SimpleQuest.Instance.Checkpoints.GetLocalSceneCheckPoint(winDollsMinigameCheckpoint);
        }

        private void Start()
        {
            if (isWin)
            {
                ChangeDollsPosition(zoomedPosition);
            }
        }

        public void CheckDolls()
        {
            var dollsControllers = GetComponentsInChildren<DollDragController>();
            foreach (var doll in dollsControllers)
            {
                // Dolls get sorting order -1 and slots get -2, so within a shared sorting layer
                // the dolls draw over the slots.
                doll.GetComponentInParent<SortingGroup>().sortingOrder = -1;
            }
            
            var dollSlotControllers = GetComponentsInChildren<DollSlot>();
            foreach (var slot in dollSlotControllers)
            {
                slot.GetComponentInParent<SortingGroup>().sortingOrder = -2;
            }
            
            // Starts true and turns false at the first wrong slot; with no DollSlot children the
            // check passes.
            var isWinBuf = true; 
            foreach (var slot in dollSlotControllers)
            {
                if (!slot.IsCorrectDollInSlot())
                {
                    isWinBuf = false;
                    break;
                }
            }

            if (!isWinBuf) return;
            
            isWin = true;
            SimpleQuest.Instance.Checkpoints.SetLocalSceneCheckpoint(winDollsMinigameCheckpoint, true);
            ChangeDollsPosition(zoomedPosition);
            // Invoked only when something has subscribed.
            onWin?.Invoke();
        }

        public void ChangeDollsPosition(GameObject positionObject)
        {
            StartCoroutine(CameraController.instance.Zoom(CameraController.instance.transform.position, 
                positionObject.transform.position, 3, 0.5f));
        }
    }
}
