/*
 * Hint button for the first scene that acts only while Variables.NewGame is true. A countdown in
 * Update calls ShowArrow when it runs out. Pressing the hint stops the inventory item animations,
 * plays the assigned clip on the arrow, hides the hint button and cancels the countdown.
 * FreeHintOn and FreeHintOff toggle the free-hint object by name.
 */
using GlobalScripts;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Scene1HouseEntrance
{
    public class Scene1Hint : HintButton
    {
        public GameObject arrow;

        /// <summary>
        /// Seconds left before the arrow is shown automatically. It is counted down only while
        /// timerActive and NewGame are both true.
        /// </summary>
        private float timer = 13;
        private bool timerActive = false;
        public new Scene1Hint instance;
        public List<GameObject> changeHintObjects = new List<GameObject>();

        public List<GameObject> InventoryItems = new List<GameObject>();
        public new void Awake()
        {
            base.Awake();
        }
        private void Update()
        {
            if (timerActive && Variables.NewGame)
            {
                timer -= Time.deltaTime;
                // timerActive is cleared right after, so ShowArrow runs once for each countdown.
                if (timer < 0)
                {
                    ShowArrow();
                    timerActive = false;
                }
            }
        }
        protected override void ShowHint()
        {
            StopAnimations();
            if (Variables.NewGame)
            {
                ShowArrowAnim(instance.animationClip);
                hintButton.SetActive(false);
                timerActive = false;
            }
        }

        private void ShowArrowAnim(AnimationClip clip)
        {
            // At stage 0 the arrow keeps its current clip and does not play.
            if (Variables.currentGameStage != 0)
            {
                arrow.GetComponent<Animation>().clip = clip;
                arrow.GetComponent<Animation>().Play();
            }
        }
        public void HideArrow()
        {
            arrow.GetComponent<Animation>().Stop();
        }
        public void FreeHintOn()
        {
            if (Variables.NewGame)
            {
                changeHintObjects.Find(x => x.name == Const.FREE_HINT).SetActive(true);
            }
        }
        public void FreeHintOff()
        {
            if (Variables.NewGame)
            {
                changeHintObjects.Find(x => x.name == Const.FREE_HINT).SetActive(false);
            }
        }
        private void StopAnimations()
        {
            // Picks animated items whose direct parent is InventoryPanel, except ClueItem. Objects
            // with no parent give a null name and are left out.
            var animations = FindObjectsOfType<Animation>().Where(x => x.transform.parent?.name == "InventoryPanel" && x.gameObject.name != "ClueItem");
            if (animations != null && animations.Count() > 0)
            {
                foreach (Animation animation in animations)
                {
                    animation.Stop();
                }
            }
        }
        private void HighlightItem(string name)
        {
            if (Variables.NewGame)
            {
                InventoryItems.Find(x => x.name == name).GetComponent<Animation>().Play();
            }
        }
    }
}
