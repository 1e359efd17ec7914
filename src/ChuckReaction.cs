/*
 * Swaps a wire for its bare version after a short animation: 0.5 s after Start the object's
 * Animation plays, and 1.2 s later the chucked wire is hidden and the bare wire is shown.
 */
using System.Collections;
using UnityEngine;

namespace Scene11Loft
{
    public class ChuckReaction : MonoBehaviour
    {
        public GameObject wireWithChuck;
        public GameObject wireBare;
        public System.Action onAction;
        private Animation anim;
        void Start()
        {
            anim = GetComponent<Animation>();
            StartCoroutine(StripperProcess());
        }
        private IEnumerator StripperProcess()
        {
            yield return new WaitForSeconds(0.5f);
            anim.Play();
            yield return new WaitForSeconds(1.2f);
            // This hides the whole parent, so everything grouped with the chucked wire disappears
            // too.
            wireWithChuck.transform.parent.gameObject.SetActive(false);
            wireBare.SetActive(true);
            wireBare.transform.localPosition = Variables.bareWirePositionInLoft;
        }
    }
}
