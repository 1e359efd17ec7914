/*
 * On Start, plays this object's Animation if FlagAwaitPosted is 1 and ExecutedFlag13 is still 0.
 */
using DataContainers;
using Scene13Cell;
using UnityEngine;
using GlobalScripts;

namespace Scene13Cell
{
    public partial class GetCarPuzzle : MonoBehaviour
    {
        void Start()
        {
            if (PlayerPrefs.GetInt(Constants.FlagAwaitPosted) == 1 &&
                PlayerPrefs.GetInt(Constants.ExecutedFlag13) == 0)
            {
                ExecuteFlag13();
            }
        }

        void ExecuteFlag13()
        {
            // Set before playing, so later Starts skip the animation.
            PlayerPrefs.SetInt(Constants.ExecutedFlag13, 1);
            GetComponent<Animation>().Play();
        }
    }
}
