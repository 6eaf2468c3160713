/*
 * Event asset with no argument: listeners register and unregister themselves, and Raise calls each
 * registered listener's Raise.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Atoms
{
    public class GameEvent : ScriptableObject
    {
        private readonly List<GameEventListener> _listeners =
            new List<GameEventListener>();
        
        public void Register(GameEventListener listener)
        {
            // Duplicates are not checked, so a listener added twice is raised twice and needs two
            // removals.
            _listeners.Add(listener);
        }

        public void UnRegister(GameEventListener listener)
        {
            _listeners.Remove(listener);
        }

        public void Raise()
        {
            // Walking backwards lets a listener unregister itself mid-raise without skipping the
            // rest.
            for (int i = _listeners.Count - 1; i >= 0; i--)
            {
                _listeners[i].Raise();
            }
        }

        public int GetNumListeners()
        {
            return _listeners.Count;
        }
    }
}
