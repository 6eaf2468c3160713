/*
 * Marked Serializable so the inspector can show and save this Menu response.
 */
using System;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class MenuUnityEvent : UnityEvent<Menu> { }
}
