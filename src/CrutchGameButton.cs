/*
 * Handles a click on one numbered button of a puzzle panel. Unless the button shows a particular
 * sprite, it plays the crutch animation clip named after its number, reports that number to the
 * shared controller, and after 2.5 seconds asks the controller to turn the button colliders back
 * on.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Scene11Loft
{
    public class CrutchGameButton : MonoBehaviour
    {
        private GameObject crutch;
        private Animation anim;
        private CrutchGameController controller;
        public int number;
        void Start()
        {
            // The search includes inactive objects, so the crutch is found even while hidden.
            crutch = FindObjectsOfType<GameObject>(true).ToList().Find(x => x.name == "CrutchLoft");
            anim = crutch.GetComponent<Animation>();
            controller = FindObjectOfType<CrutchGameController>();
        }

        private void OnMouseDown()
        {
            if (GetComponent<SpriteRenderer>().sprite.name != "z_loft_18_circle_chuck")
            {
                anim.clip = anim.GetClip($"loft_18_crunch_{number}");
                anim.Play();
                StartCoroutine(BlockPanel());
                controller.EnterNumber(number);
            }
        }
        private IEnumerator BlockPanel()
        {
            yield return new WaitForSeconds(2.5f);
            controller.ButtonsColliderActivate();
        }
    }
}
