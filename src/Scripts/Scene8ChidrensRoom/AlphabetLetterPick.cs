/*
 * Makes a letter clickable. On mouse down over its collider, it passes the letter to the
 * AlphabetDoorClickCounter found in the scene, plays a click sound and plays the "AlphabetPick"
 * state on the nearest parent Animator.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Scene8ChidrensRoom
{
        public class AlphabetLetterPick : MonoBehaviour
        {
                public char letter;

                private void OnMouseDown()
                {
                        // Looks the counter up on every click; with no active counter in the scene
                        // this throws before the sound plays.
                        FindObjectOfType<AlphabetDoorClickCounter>().AddClick(letter);
                        
                        AudioManager.instance.PlaySoundInside("Click");
                        GetComponentInParent<Animator>().Play("AlphabetPick");
                }
        }
}
