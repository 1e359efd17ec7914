/*
 * On scene start, if the static DollsMinigame.isWin flag is already set, activates the
 * goToLeftSide object.
 */
using UnityEngine;

namespace Scene8ChidrensRoom
{
    public class AfterDollsSolveCorrector : MonoBehaviour
    {
        [SerializeField] private GameObject goToLeftSide;
        
        private void Start()
        {
            if (DollsMinigame.isWin)
            {
                goToLeftSide.SetActive(true);
            }
        }
    }
}
