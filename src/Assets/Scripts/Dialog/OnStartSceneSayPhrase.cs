/*
 * At scene start, either runs the sibling click handler's full checkpoint change along with its
 * phrase, or, without showOnce, only says that handler's phrase.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(OnColliderClickCheckpointChange))]
[RequireComponent(typeof(Image))]
public class OnStartSceneSayPhrase : MonoBehaviour
{
    public bool showOnce;

    private void Start()
    {
        OnColliderClickCheckpointChange clickChange = GetComponent<OnColliderClickCheckpointChange>();
        if (showOnce)
            clickChange.ChangeCheckpoint();
        else
            SimpleQuest.Instance.Dialogs.Say(clickChange.showTextOnClick_key);
    }
}
