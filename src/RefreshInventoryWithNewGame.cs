/*
 * Starting this scene replaces the shared inventory with an empty observable list.
 */
using UnityEngine;

namespace Scene1HouseEntrance
{
    public class RefreshInventoryWithNewGame : MonoBehaviour
    {
        void Start()
        {
            Variables.objInInventory = new MyObservableList<GameObject>();
        }
    }
}
