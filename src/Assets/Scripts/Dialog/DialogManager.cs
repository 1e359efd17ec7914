using System;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    public event Action<string> OnSpeech;

    public void Init()
    {
    }

    public void Say(string phrase)
    {
    }
}
