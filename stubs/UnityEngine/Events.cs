// Stand-in for Unity's UnityEngine.Events and UnityEngine.Serialization, not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> _calls = new List<Action>();

        public void AddListener(Action call) => _calls.Add(call);
        public void Invoke() => _calls.ToList().ForEach(call => call());
    }

    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> _calls = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => _calls.Add(call);
        public void Invoke(T0 arg0) => _calls.ToList().ForEach(call => call(arg0));
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}
