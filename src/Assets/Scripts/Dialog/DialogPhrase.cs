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
    }

    public void Say()
    {
    }
    private IEnumerator WaitForTextShowing()
    {
        return null;
    }
}
