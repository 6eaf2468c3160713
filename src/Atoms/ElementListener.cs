/*
 * Component that forwards an ElementEvent's argument to its ElementUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class ElementListener : GameEventListener<Element, ElementUnityEvent, ElementEvent> { }
}
