using UnityEngine;

public abstract class AbstractCheckpointChangeObject : MonoBehaviour
{
	public abstract void ChangeChekpoint();
}
