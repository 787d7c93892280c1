// Stand-in for UnityEngine.Events.UnityEvent: runtime listeners, and persistent listeners (the ones
// Unity's inspector wires) that Instantiate points at the copied target.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> persistent = new List<UnityAction>();
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        /// <summary>An inspector-wired listener: the scenes stand-in adds these.</summary>
        public void AddPersistentListener(UnityAction call)
        {
            // At runtime, Unity's UnityEvent has no public method like this and takes persistent
            // listeners only from serialized data.
            persistent.Add(call);
        }

        public void Invoke()
        {
            foreach (var call in persistent.ToArray())
            {
                call();
            }
            foreach (var call in listeners.ToArray())
            {
                call();
            }
        }

        internal UnityEvent CloneFor(Dictionary<object, object> map)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (var call in persistent)
            {
                object target;
                copy.persistent.Add(call.Target != null && map.TryGetValue(call.Target, out target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            }
            return copy;
        }
    }
}
