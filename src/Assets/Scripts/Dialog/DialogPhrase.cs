/*
 * Sends its dialog key to the dialog manager on demand, or one frame after Start when sayOnStart
 * is set.
 */
using System.Collections;
using UnityEngine;

public class DialogPhrase : MonoBehaviour
{
    public string key;
    public bool onlyOneTime;
    public bool sayOnStart;
    private bool isAlreadySay;
    private int showCounter;
    private bool blockCounter;

    private void Start()
    {
        if (sayOnStart)
            StartCoroutine(WaitForTextShowing());
    }

    public void Say()
    {
        // With onlyOneTime set, later calls return here before the key is said again.
        if (onlyOneTime && isAlreadySay)
            return;
        isAlreadySay = true;
        SimpleQuest.Instance.Dialogs.Say(key);
    }
    private IEnumerator WaitForTextShowing()
    {
        yield return null;
        Say();
    }
}
