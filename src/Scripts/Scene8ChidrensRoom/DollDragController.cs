/*
 * Links drag events on a doll to its slot and the minigame. Starting a drag zooms the slot in, and
 * ending it zooms out, then asks the parent DollsMinigame to check the dolls.
 */
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class DollDragController : MonoBehaviour, IBeginColliderDrag, IEndColliderDrag
    {
        public DollSlot dollSlot;
        public string dollKey;   
        private DollsMinigame game;

        private void Awake()
        {
            // Looked up once on this object or its parents; OnEndColliderDrag needs it to be
            // found.
            game = GetComponentInParent<DollsMinigame>();
        }

        public void OnBeginColliderDrag()
        {
            dollSlot.DollsZoomIn();
        }

        public void OnEndColliderDrag()
        {
            dollSlot.DollsZoomOut();
            
            game.CheckDolls();
        }
    }
}
