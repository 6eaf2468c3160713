/*
 * Marked Serializable so the inspector can show and save this bool response.
 */
using System;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class BoolUnityEvent : UnityEvent<bool> { }
}
