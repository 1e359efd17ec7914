/*
 * Sets up the fall scene on Start. It replays a key item's animation if that key is in the
 * inventory, speaks a dialog phrase at stage 10, and plays the scene's own animation after 3.4 s.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Scene12_Fall
{
    public class FallSceneController : MonoBehaviour
    {
        void Start()
        {
            MyObservableList<GameObject> inventoryItems = Variables.objInInventory;
            if (inventoryItems.ToList().Exists(x => x.name == Const.KEY && x.GetComponent<Animation>() != null))
            {
                ItemAnimManager.instance.PlayAnim(Const.KEY, true);
            }
            if (Variables.currentGameStage == 10)
            {
                GetComponent<DialogPhrase>().Say();
                // Dropping the stage to 9 means a later Start skips the phrase unless the stage is
                // set back to 10.
                Variables.currentGameStage = 9;
            }
            StartCoroutine(FallProcess());
        }
        private IEnumerator FallProcess()
        {
            yield return new WaitForSeconds(3.4f);
            gameObject.GetComponent<Animation>().Play();
        }
    }
}
