/*
 * Component that forwards an IntEvent's int argument to its IntUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class IntListener : GameEventListener<int, IntUnityEvent, IntEvent> { }
}
