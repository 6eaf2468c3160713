/*
 * Component that stays registered with its GameEvent while enabled and invokes Response whenever
 * that event is raised.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class GameEventListener : MonoBehaviour
    {
        public GameEvent Event;
        public UnityEvent Response;
        
        /// <summary>
        /// Event must be assigned before the component is enabled.
        /// </summary>
        protected void OnEnable()
        {
            Event.Register(this);
        }

        protected void OnDisable()
        {
            Event.UnRegister(this);
        }

        public void Raise()
        {
            Response.Invoke();
        }
    }
}
