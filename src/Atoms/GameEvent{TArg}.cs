/*
 * Typed event asset: listeners register through IGameEvent, and Raise hands the same argument to
 * every registered listener.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Atoms
{
    public class GameEvent<TArg> : ScriptableObject, IGameEvent<TArg>
    {
        private readonly List<IGameEventListener<TArg>> _listeners =
            new List<IGameEventListener<TArg>>();
        
        public void Register(IGameEventListener<TArg> listener)
        {
            // No duplicate check: a listener added twice is raised twice and must be removed
            // twice.
            _listeners.Add(listener);
        }

        public void UnRegister(IGameEventListener<TArg> listener)
        {
            _listeners.Remove(listener);
        }

        public void Raise(TArg arg)
        {
            // Iterating from the end lets a listener unregister itself during Raise without
            // skipping others.
            for (int i = _listeners.Count - 1; i >= 0; i--)
            {
                _listeners[i].Raise(arg);
            }
        }

        public int GetNumListeners()
        {
            return _listeners.Count;
        }
    }
}
