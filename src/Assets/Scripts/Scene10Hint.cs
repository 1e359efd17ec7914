/*
 * Runs the hint button for level 10. When a hint is asked for, it outlines one scene object and
 * moves an arrow group beside it, and the choice depends on the current hint step and the saved
 * solve method. Each hint starts a shared timer that Update counts. Once the timer reaches 10
 * seconds, Update shows the arrows and stops the Animation components under the first sibling.
 * HideArrow and FreeHintOff stop the timer, and ShowArrowAnim hides the arrows and restarts it, so
 * in this class the arrows appear only through Update after the delay.
 */
using GlobalScripts;
using UnityEngine;

namespace Scene10Kitchen
{
public class Scene10Hint : HintButton
{
    
    /// <summary>
    /// Root of the arrow objects. Each hint moves it to an offset from its own parent's position,
    /// and Update switches it on once the timer reaches 10 seconds.
    /// </summary>
    public GameObject arrowsParent;
    
    /// <summary>
    /// Seconds since the last hint was shown; every hint branch and ShowArrowAnim reset it to 0.
    /// </summary>
    private float timer;

    /// <summary>
    /// While true, Update adds frame time to timer. HideArrow and FreeHintOff clear it, and so does
    /// ShowHint once 10 seconds have passed.
    /// </summary>
    private bool timerActive;

    /// <summary>
    /// An instance field, not static, which Awake sets to this component.
    /// </summary>
    public Scene10Hint instance;
    
    /// <summary>
    /// The new modifier hides a same-named base member instead of overriding it; here it only
    /// stores this component in instance.
    /// </summary>
    new public void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Current hint step, set from outside. Step 0 gives no hint, and steps 1 to 4 pick the
    /// branches in ShowHint.
    /// </summary>
    new public int HintSubnumber { get; set; }

    // Update is called once per frame
    void Update()
    {
        // Frame time adds up only while the timer runs.
        if (timerActive)
            timer += Time.deltaTime;
        // After 10 seconds the arrows are shown and the animations stopped. timerActive stays
        // true, so this block runs again every frame until something clears it.
        if (timerActive && timer >= 10)
        {
            arrowsParent.SetActive(true);
            StopAnimations();
        }
    }

   protected override void ShowHint()
    {
        // A timer that has already fired is stopped before a new hint is chosen, and the branch
        // taken below starts it again from 0.
        if (timer >= 10)
            timerActive = false;

        // Only level 10 is handled; any other level shows no hint.
        switch (MarkersManager.instance.currentLevel)
        {
            case 10:
                // Each step lists the solve methods it serves. The saved method is read for every
                // test, and the values differ, so at most one block runs. A method with no block
                // for the current step, such as method 1 at step 2, shows nothing.
                switch (HintSubnumber)
                {
                    case 0:
                        break;
                    case 1:
                        // Example: step 1 with method 1 outlines BatteryHolder and places the
                        // arrows 0.2 lower in y and 0.1 lower in z than their parent. It then
                        // passes the clip from the first child of the second child of the first
                        // sibling.
                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 1)
                        {
                            HighlightItem("BatteryHolder");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0, -0.2f, -0.1f);
                            // ShowArrowAnim already zeroes the timer, hides the arrows and starts
                            // the timer; the two assignments after it set the same state again.
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 2)
                        {
                            HighlightItem("CrutchGroup");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0, -0.3f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(2).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 3)
                        {
                            HighlightItem("VesselTesla");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0.2f, -0.2f, -0.3f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(3).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 4)
                        {
                            // Method 4 at step 1 gives the same hint as method 1.
                            HighlightItem("BatteryHolder");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0, -0.2f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 5)
                        {
                            // Method 5 at step 1 gives the same hint as method 3.
                            HighlightItem("VesselTesla");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0.2f, -0.2f, -0.3f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(3).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        break;
                    case 2:
                        // At step 2 the BatteryHolder arrows sit 0.2 further in negative x than
                        // they do at step 1.
                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 2)
                        {
                            HighlightItem("BatteryHolder");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(-0.2f, -0.2f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 3)
                        {
                            HighlightItem("CrutchGroup");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0, -0.3f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(2).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 4)
                        {
                            // KnifeGroup is used only here, for method 4 at step 2. Its clip comes
                            // from the first child of the third child, next to the CrutchGroup
                            // clip under the second child.
                            HighlightItem("KnifeGroup");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0, -0.3f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(2).GetChild(0).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 5)
                        {
                            HighlightItem("BatteryHolder");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(-0.2f, -0.2f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        break;
                    case 3:
                        // Step 3 serves methods 3 to 5; methods 1 and 2 get no hint here.
                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 3)
                        {
                            HighlightItem("VesselTesla");
                            arrowsParent.transform.position = arrowsParent.transform.parent.position +
                                                              new Vector3(0.2F, -0.2F, -0.3f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(3).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 4)
                        {
                            HighlightItem("CrutchGroup");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(0, -0.3f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(2).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 5)
                        {
                            HighlightItem("VesselTesla");
                            arrowsParent.transform.position = arrowsParent.transform.parent.position +
                                                              new Vector3(0.2f, -0.2f, -0.3f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(3).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        break;
                    case 4:
                        // Step 4 serves only methods 4 and 5.
                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 4)
                        {
                            HighlightItem("BatteryHolder");
                            arrowsParent.transform.position =
                                arrowsParent.transform.parent.position + new Vector3(-0.2f, -0.2f, -0.1f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(1).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        if (PlayerPrefs.GetInt("scene10TeslaSolveMethod") == 5)
                        {
                            HighlightItem("VesselTesla");
                            arrowsParent.transform.position = arrowsParent.transform.parent.position +
                                                              new Vector3(0.2f, -0.2f, -0.3f);
                            ShowArrowAnim(transform.parent.GetChild(0).GetChild(3).GetChild(0)
                                .GetComponent<Animation>().clip);
                            timer = 0;
                            timerActive = true;
                        }

                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Hides the arrows and restarts the timer from 0, so Update shows them again 10 seconds later.
    /// </summary>
    private void ShowArrowAnim(AnimationClip clip)
    {
        timer = 0;
        arrowsParent.SetActive(false);
        timerActive = true;
    }

    /// <summary>
    /// Stops the timer and hides the arrows, so Update will not show them until the next hint
    /// starts the timer again.
    /// </summary>
    public void HideArrow()
    {
        timerActive = false;
        arrowsParent.SetActive(false);
        Debug.Log("Hide");
    }

    /// <summary>
    /// Sets the active flag on the inherited hintButton.
    /// </summary>
    public void FreeHintOn()
    {
        hintButton.active = true;
    }

    /// <summary>
    /// Besides clearing the flag, this stops the timer, so any arrows still waiting to appear never
    /// do.
    /// </summary>
    public void FreeHintOff()
    {
        hintButton.active = false;
        timerActive = false;
    }

    /// <summary>
    /// Visits each child of the first sibling and each of that child's children, and stops any
    /// Animation found there; deeper objects are not visited.
    /// </summary>
    void StopAnimations()
    {
        int childCount = transform.parent.GetChild(0).childCount;
        for (int i = 0; i < childCount; i++)
        {
            int childCount2 = transform.parent.GetChild(0).GetChild(i).childCount;
            for (int j = 0; j < childCount2; j++)
            {
                if (transform.parent.GetChild(0).GetChild(i).GetChild(j).GetComponent<Animation>() != null)
                    transform.parent.GetChild(0).GetChild(i).GetChild(j).GetComponent<Animation>().Stop();
            }
        }
    }

    /// <summary>
    /// Finds the change controller in the scene on every call, looks up the listed object whose
    /// name matches exactly and enables its Outline. Outlines turned on earlier are left on here.
    /// </summary>
    private void HighlightItem(string name)
    {
        FindObjectOfType<Scene10HintChangeController>().changeHintObjects.Find(x => x.name == name).GetComponent<Outline>().enabled = true;
    }
}
}
