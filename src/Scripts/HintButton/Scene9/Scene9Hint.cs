/*
 * Extends the shared hint button for this scene. Awake keeps a single component alive, and Start
 * turns the free hint on and subscribes FreeHintOn to the rewarded-ad event. ShowHint sends a
 * per-scene event to GoogleForms and highlights named objects. ShowArrowAnim plays an arrow
 * animation and arms a short timer, which Update uses to turn the free hint back on once the
 * puzzle controller reports it solved. Cave4Scene and Cave5Scene get special handling: no sparks,
 * and FreeHintOn and FreeHintOff leave the button alone there.
 */
using UnityEngine;

namespace Scene9Bedroom
{
    public class Scene9Hint : GlobalScripts.HintButton
    {
        /// <summary>
        /// Wraps the inherited hintSubnumber counter, which ShowArrowAnim raises by one per arrow
        /// animation.
        /// </summary>
        public int HintSubnumber
        {
            get => hintSubnumber;
            set => hintSubnumber = value;
        }

        public GameObject arrowsParent;
        public GameObject matchHintObject;
        public GameObject correctMatch;
        
        private float timer;
        private bool timerActive;

        /// <summary>
        /// Set in Awake to the surviving component; ShowHint calls HighlightItem through it.
        /// </summary>
        public Scene9Hint instance;
        public bool watchAd;

        public void Awake()
        {
            // The count includes this component, so any second Scene9Hint in the scene makes this
            // GameObject destroy itself before instance is set.
            if (FindObjectsOfType<Scene9Hint>().Length > 1)
            {
                Destroy(gameObject);
                return;
            }
           
            instance = this;
        }

        protected override void Start()
        {
            base.Start();
            FreeHintOn();
            // From here on, each rewarded ad event re-enables the free hint.
            AdvManager.instance.RewardedAdEvent += FreeHintOn;
        }

        private void Update()
        {
            // The timer runs only after ShowArrowAnim arms it. It checks once after 0.1 s and then
            // disarms, so each arrow animation gives at most one FreeHintOn, and only if a
            // Scene9HintChangeController exists with pazzleSolved set.
            if (timerActive == false) return;
            timer += Time.deltaTime;
            if (timer >= (0.1f))
            {
                timer = 0;
                if (FindObjectOfType<Scene9HintChangeController>() != null && 
                    FindObjectOfType<Scene9HintChangeController>().pazzleSolved)
                    FreeHintOn();
                timerActive = false;
            }
        }

        protected override void ShowHint()
        {
            // Does nothing while the button is disabled, for example after FreeHintOff.
            if (button.interactable == false) return;
            if (Menu.currentScene != ScenesID.Cave4Scene && Menu.currentScene != ScenesID.Cave5Scene)
            {
                // Sparks are parented without keeping world values, then moved onto the button's
                // world position.
                GameObject reward = Instantiate(Resources.Load("RewardSparks") as GameObject);
                reward.transform.SetParent(transform.parent, false);
                reward.transform.position = transform.position;
            }

            // Each scene reports its own GoogleForms constant. Cave3Scene and Scene1Bedroom also
            // highlight named objects, and any other scene uses the default constant.
            switch (Menu.currentScene)
            {
                case ScenesID.Cave4Scene:
                    GoogleForms.instance.SendData(GoogleForms.HINT_CLICKED_4_SCENE);
                    break;
                case ScenesID.Cave5Scene:
                    GoogleForms.instance.SendData(GoogleForms.HINT_CLICKED_5_SCENE);
                    break;
                case ScenesID.Cave3Scene:
                    GoogleForms.instance.SendData(GoogleForms.HINT_CLICKED_3_SCENE);
                    instance.HighlightItem("PadOff");
                    instance.HighlightItem("StoneParticle");
                    break;
                case ScenesID.Scene1Bedroom:
                    GoogleForms.instance.SendData(GoogleForms.REWARDED_AD_WATCHED_3);
                    instance.HighlightItem("Ps1");
                    instance.HighlightItem("Ps2");
                    instance.HighlightItem("Ps3");
                    instance.HighlightItem("Ps4");
                    instance.HighlightItem("Ps5");
                    break;
                default:
                    GoogleForms.instance.SendData(GoogleForms.HINT_CLICKED_5);
                    break;
            }
        }

        private void ShowArrowAnim(AnimationClip clip)
        {
            hintSubnumber++;
            // Cave scenes only play the clip. Elsewhere, sparks are added under arrowsParent at
            // unit scale, and arrowsParent is activated before its Animator plays.
            if (Menu.currentScene == ScenesID.Cave4Scene || Menu.currentScene == ScenesID.Cave5Scene)
            {
                arrowsParent.GetComponent<Animator>().Play(clip.name);
            }
            else
            {
                var rewardParticles = Instantiate(Resources.Load("RewardSparks") as GameObject);
                rewardParticles.transform.SetParent(arrowsParent.transform, false);
                rewardParticles.transform.localScale = Vector3.one;
                arrowsParent.SetActive(true);
                transform.position = transform.position;
                arrowsParent.GetComponent<Animator>().Play(clip.name);
            }

            // Arms the one-shot check in Update.
            timerActive = true;
        }

        public void HideArrow()
        {
            arrowsParent.SetActive(false);
        }

        public void FreeHintOn()
        {
            // In cave scenes the button state is left unchanged.
            if (Menu.currentScene == ScenesID.Cave4Scene || Menu.currentScene == ScenesID.Cave5Scene) return;
            button.interactable = true;
            adImage.enabled = true;
            freeTitle.SetActive(true);
        }

        public void FreeHintOff()
        {
            if (Menu.currentScene == ScenesID.Cave4Scene || Menu.currentScene == ScenesID.Cave5Scene) return;
            button.interactable = false;
            adImage.enabled = false;
            freeTitle.SetActive(false);
        }

        /// <summary>
        /// Does nothing while the button is disabled.
        /// </summary>
        private void StopAnimations()
        {
            if (button.interactable == false) return;
            // For every object tagged Background, walks all children of its parent, the tagged
            // object included.
            var backgrounds = GameObject.FindGameObjectsWithTag("Background");
            foreach (var obj in backgrounds)
            {
                var itemParent = obj.transform.parent;
                for (int i = 0; i < itemParent.childCount; i++)
                {
                    var item = itemParent.GetChild(i);
                    var itemRenderer = item.GetComponent<SpriteRenderer>();
                    var itemAnimator = item.GetComponent<Animator>();
                    print(item.name);
                    if (itemAnimator != null)
                        itemAnimator.enabled = false;

                    if (itemRenderer != null)
                    {
                        // Toggles each renderer: one that becomes visible turns orange (1, 0.5,
                        // 0.1), one that becomes hidden is set to black.
                        itemRenderer.enabled = !itemRenderer.enabled;
                        if (itemRenderer.enabled)
                            itemRenderer.color = new Color(1f, 0.5f, 0.1f, 1f);
                        else
                            itemRenderer.color = new Color(0f, 0, 0f, 1f);
                    }
                }
            }

            if (Menu.currentScene == ScenesID.Cave3Scene) HighlightItem("PadEmpty");
        }

        private void HighlightItem(string name)
        {
            // GameObject.Find only finds active objects. If none matches, item is null and the
            // next line throws; the object also needs a SpriteRenderer, which is shown and tinted
            // yellow.
            var item = GameObject.Find(name);
            item.GetComponent<SpriteRenderer>().enabled = true;
            item.GetComponent<SpriteRenderer>().color = new Color(1, 1, 0, 1);
        }
    }
}
