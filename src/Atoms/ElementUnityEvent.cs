/*
 * A serializable UnityEvent that passes an Element to listeners wired in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class ElementUnityEvent : UnityEvent<Element>
    {
    }
}
