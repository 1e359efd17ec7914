using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class AnimCallback : MonoBehaviour
{
	[SerializeField] private List<CallbackPair> callbackList;

	private Dictionary<string, UnityEvent> callbackDict_;

	public Dictionary<string, UnityEvent> callbackDict => null;

	public void Call(string callbackKey)
	{
	}

	[System.Serializable]
	public class CallbackPair
	{
		public string name;

		public UnityEvent onCallbackCall;
	}
}
