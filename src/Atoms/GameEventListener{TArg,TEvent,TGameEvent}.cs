/*
 * Typed form of GameEventListener: while enabled it stays registered with Event and passes each
 * raised argument to Response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class GameEventListener<TArg, TEvent, TGameEvent> : MonoBehaviour, IGameEventListener<TArg>
        where TEvent : UnityEvent<TArg>
        where TGameEvent : IGameEvent<TArg>
    {
        [SerializeField]
        public TGameEvent Event;
        [SerializeField]
        public TEvent Response;
        
        /// <summary>
        /// Event must be assigned before enabling; OnDisable unregisters, so disabled components
        /// receive no calls.
        /// </summary>
        protected void OnEnable()
        {
            Event.Register(this);
        }

        protected void OnDisable()
        {
            Event.UnRegister(this);
        }

        public void Raise(TArg arg)
        {
            Response.Invoke(arg);
        }
    }
}
