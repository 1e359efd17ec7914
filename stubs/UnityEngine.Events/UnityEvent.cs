// Stand-in for UnityEngine.Events' UnityEvent (Unity engine API): a list of listeners called in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void RemoveListener(UnityAction call) => calls.RemoveAll(c => c == call);

        public void Invoke()
        {
            foreach (var call in calls.ToArray()) call();
        }
    }
}
