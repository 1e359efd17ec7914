/*
 * Marks one target spot in the dolls puzzle. It reports whether a doll with the matching dollKey
 * overlaps it, and it moves the camera to its zoom-in or zoom-out point.
 */
using System.Linq;
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class DollSlot : MonoBehaviour
    {
        public string dollKey;
        
        public GameObject positionZoomIn;
        public GameObject positionZoomOut;

        public bool IsCorrectDollInSlot()
        {
            // With a cast distance of 0, this acts as an overlap test: a horizontal capsule sized
            // by the slot's local scale, placed at the slot's position.
            var colliders = Physics2D.CapsuleCastAll(transform.position,
                new Vector2(transform.localScale.x, transform.localScale.y), CapsuleDirection2D.Horizontal, 0, 
                new Vector2(transform.localScale.x, transform.localScale.y), 0f);
            // One hit or none is treated as no doll present.
            if (colliders.Length <= 1) return false;
                
            // Only the first hit that carries a DollDragController is compared, so a second doll
            // in the slot is not checked.
            var dollController = colliders.Select(hit => hit.collider.GetComponent<DollDragController>()).FirstOrDefault(doll => doll != null);
            return dollController != null && dollController.dollKey == dollKey;
        }

        public void DollsZoomIn()
        {
            StartCoroutine(CameraController.instance.Zoom(CameraController.instance.transform.position,
                positionZoomIn.transform.position, 5, 1));
        }
        
        public void DollsZoomOut()
        {
            StartCoroutine(CameraController.instance.Zoom(CameraController.instance.transform.position,
                            positionZoomOut.transform.position, 2, 1));
        }
    }
}
