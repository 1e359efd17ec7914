/*
 * Tracks hint progress at the main door. The pickup methods set two flags, and KeyBalusterCombined
 * plays the second door's animation and shows the free-hint object only when both flags are set
 * and the given key equals Const.COMBINED_KEY. Objects are looked up by name in changeHintObjects
 * on every call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Scene2HouseMainDoor
{
    public class Scene2HintChangeController : MonoBehaviour
    {
        public static Scene2HintChangeController instance;
        public List<GameObject> changeHintObjects = new List<GameObject>();
        public GameObject hintButton;
        private bool keyPickedUp = false;
        private bool balusterPickedUp = false;
        public void KeyPickedUp()
        {
            keyPickedUp = true;
        }
        public void Animation()
        {
            changeHintObjects.Find(x => x.name == "FirstDoor").GetComponent<Animation>().Play();
        }
        public void ActivationCollider()
        {
            // Turns on the door's second child (index 1), so the door needs at least two children.
            changeHintObjects.Find(x => x.name == "FirstDoor").transform.GetChild(1).gameObject.SetActive(true);
        }
        public void BalusterPickedUp()
        {
            balusterPickedUp = true;
        }
        public void KeyBalusterCombined(string key)
        {
            Debug.Log("KEY BAL combined");
            // Example: if the key was picked up but the baluster was not, balusterPickedUp is
            // false, so even the right key string falls to the else branch.
            if ((keyPickedUp && balusterPickedUp) && key == Const.COMBINED_KEY)
            {
                Debug.Log("Key combined with balluster");
                changeHintObjects.Find(x => x.name == Const.SECOND_DOOR).GetComponent<Animation>().Play();
                FreeHintOn();
            }
            else
            {
                Debug.Log("Something went wrong");
            }
        }
        public void ToBathWent()
        {
            FreeHintOn();
        }
        private void FreeHintOn()
        {
            // Outside a new game, the free-hint object is left as it is.
            if (Variables.NewGame)
            {
                changeHintObjects.Find(x => x.name == Const.FREE_HINT).SetActive(true);
            }
        }
        private void FreeHintOff()
        {
            if (Variables.NewGame)
            {
                changeHintObjects.Find(x => x.name == Const.FREE_HINT).SetActive(false);
            }
        }
    }
}
