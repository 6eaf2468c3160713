/*
 * Marked Serializable so the inspector can show and save this int response.
 */
using System;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class IntUnityEvent : UnityEvent<int> { }
}
