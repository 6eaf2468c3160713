/*
 * Component that forwards a BoolEvent's bool argument to its BoolUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class BoolListener : GameEventListener<bool, BoolUnityEvent, BoolEvent> { }
}
