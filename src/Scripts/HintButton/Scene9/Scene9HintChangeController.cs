/*
 * Keeps the hint button's Scene9Hint sub-number in step with puzzle progress in the bedroom scene.
 * Scene events call the public methods. Each one either writes a fixed sub-number or picks one
 * from private flags: MatchesWin and ToOpenBox read matchesWin and matchesReact, which MatchesWin
 * and MatchesReact set. ItemsTaken acts only once the hint's watchAd is true. Every method looks
 * up Scene9Hint on hintButton on each call, so hintButton must carry that component.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Scene9Bedroom
{
    public class Scene9HintChangeController : MonoBehaviour
    {
        public List<GameObject> changeHintObjects;
        public GameObject hintButton;
        
        private int itemCounter;
        public bool pazzleSolved;
        private bool keyPickedUp;
        private bool matchesWin;
        private bool matchesWin2;
        private bool matchesReact;

        private void Start()
        {
            // Counts every active instance of this controller; when more than one is found, this
            // object's GameObject is destroyed, which Unity does at the end of the frame.
            var allObjects = FindObjectsOfType<Scene9HintChangeController>();
            if (allObjects.Length > 1)
            {
                Destroy(gameObject);
            }
        }

        /// <summary>
        /// Cycles through three states. The first call shows sub-number 3 and sets matchesWin.
        /// Later calls show 4 until MatchesReact has run; then a call shows 6 and clears
        /// matchesWin, so the call after that starts again at 3.
        /// </summary>
        public void MatchesWin()
        {
            if (matchesWin == false)
            {
                hintButton.GetComponent<Scene9Hint>().HintSubnumber = 3;
                matchesWin = true;
            }
            else if (matchesWin && matchesReact == false)
                hintButton.GetComponent<Scene9Hint>().HintSubnumber = 4;
            else if (matchesWin && matchesReact)
            {
                hintButton.GetComponent<Scene9Hint>().HintSubnumber = 6;
                matchesWin = false;
            }
        }

        public void TakeKey()
        {
            keyPickedUp = true;
        }

        public void MatchesReact()
        {
            matchesReact = true;
        }

        public void ToMachesGame()
        {
            hintButton.GetComponent<Scene9Hint>().HintSubnumber = 2;
        }

        /// <summary>
        /// Sub-number 4 only when the matches game is won and MatchesReact has not run yet.
        /// Otherwise it is 5, including before any win and after MatchesWin has cleared the flag at
        /// 6.
        /// </summary>
        public void ToOpenBox()
        {
            if (matchesWin && matchesReact == false)
                hintButton.GetComponent<Scene9Hint>().HintSubnumber = 4;
            else
                hintButton.GetComponent<Scene9Hint>().HintSubnumber = 5;
        }

        public void OnPianoWin()
        {
            hintButton.GetComponent<Scene9Hint>().HintSubnumber = 7;
        }
        
        public void ToPiano()
        {
            hintButton.GetComponent<Scene9Hint>().HintSubnumber = 8;
        }
        
        public void OutOfPiano()
        {
            hintButton.GetComponent<Scene9Hint>().HintSubnumber = 9;
        }
        
        public void ToRightSide()
        {
            hintButton.GetComponent<Scene9Hint>().HintSubnumber = 0;
        }
        
        /// <summary>
        /// Sets the same sub-number 7 as OnPianoWin.
        /// </summary>
        public void ToLeftSide()
        {
            hintButton.GetComponent<Scene9Hint>().HintSubnumber = 7;
        }

        public void ItemsTaken(string key)
        {
            // Nothing changes until the hint's watchAd flag is true.
            if (hintButton.GetComponent<Scene9Hint>().watchAd == false) return;
            // The five PS keys share the same logic; any other key is ignored.
            switch (key)
            {
                case "PS1":
                    // A sub-number below 1 (such as 0) advances to 1. If it is already at least 1
                    // but under 2, the pickup sets pazzleSolved instead. At 2 or higher nothing
                    // happens.
                    if(hintButton.GetComponent<Scene9Hint>().HintSubnumber < 1) hintButton.GetComponent<Scene9Hint>().HintSubnumber = 1;
                    else if (hintButton.GetComponent<Scene9Hint>().HintSubnumber < 2 &&
                             hintButton.GetComponent<Scene9Hint>().watchAd) pazzleSolved = true;
                    break;
                case "PS2":
                    if(hintButton.GetComponent<Scene9Hint>().HintSubnumber < 1) hintButton.GetComponent<Scene9Hint>().HintSubnumber = 1;
                    else if (hintButton.GetComponent<Scene9Hint>().HintSubnumber < 2 &&
                             hintButton.GetComponent<Scene9Hint>().watchAd)  pazzleSolved = true;
                    break;
                case "PS3":
                    if(hintButton.GetComponent<Scene9Hint>().HintSubnumber < 1) hintButton.GetComponent<Scene9Hint>().HintSubnumber = 1;
                    else if (hintButton.GetComponent<Scene9Hint>().HintSubnumber < 2  &&
                             hintButton.GetComponent<Scene9Hint>().watchAd)  pazzleSolved = true;
                    break;
                case "PS4":
                    if(hintButton.GetComponent<Scene9Hint>().HintSubnumber < 1) hintButton.GetComponent<Scene9Hint>().HintSubnumber = 1;
                    else if (hintButton.GetComponent<Scene9Hint>().HintSubnumber < 2  &&
                             hintButton.GetComponent<Scene9Hint>().watchAd)  pazzleSolved = true;
                    break;
                case "PS5":
                    if(hintButton.GetComponent<Scene9Hint>().HintSubnumber < 1) hintButton.GetComponent<Scene9Hint>().HintSubnumber = 1;
                    else if (hintButton.GetComponent<Scene9Hint>().HintSubnumber < 2  &&
                             hintButton.GetComponent<Scene9Hint>().watchAd) pazzleSolved = true;
                    break;
            }    
        }     

        /// <summary>
        /// Forwards to Scene9Hint and does nothing when hintButton is unassigned.
        /// </summary>
        private void FreeHintOn()
        {
            if (hintButton != null)
                hintButton.GetComponent<Scene9Hint>().FreeHintOn();
        }

        private void FreeHintOff()
        {
            if (hintButton != null)
                hintButton.GetComponent<Scene9Hint>().FreeHintOff();
        }
    }
}
