/*
 * Looks up a phrase key through the shared localization manager and broadcasts the translated text
 * to OnSpeech listeners.
 */
using System;
using GlobalScripts;
using UnityEngine;

public class DialogManager : MonoBehaviour
{
    public event Action<string> OnSpeech;

    public void Init()
    {
    }

    public void Say(string phrase)
    {
        if (string.IsNullOrEmpty(phrase))
            return;
        OnSpeech?.Invoke(LocalizationControllerShared.Instance.GetManager().Get(phrase));
    }
}
