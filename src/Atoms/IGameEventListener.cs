/*
 * Receiver side of a typed event; Raise delivers each argument the event sends.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public interface IGameEventListener<in TArg>
    {
        void Raise(TArg arg);
    }
}
