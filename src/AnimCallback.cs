/*
 * Invokes an inspector-configured UnityEvent chosen by string key, building the lookup from the
 * serialized pair list on first access.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

public class AnimCallback : MonoBehaviour
{
	[SerializeField] private List<CallbackPair> callbackList;

	private Dictionary<string, UnityEvent> callbackDict_;

	/// <summary>
	/// Built once on first use; duplicate names make ToDictionary throw, and an unknown key makes
	/// Call throw.
	/// </summary>
	public Dictionary<string, UnityEvent> callbackDict => callbackDict_ ?? (callbackDict_ = callbackList.ToDictionary(x => x.name, x => x.onCallbackCall));

	public void Call(string callbackKey)
	{
		callbackDict[callbackKey].Invoke();
	}

	[System.Serializable]
	public class CallbackPair
	{
		public string name;

		public UnityEvent onCallbackCall;
	}
}
