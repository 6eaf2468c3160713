/*
 * Marked Serializable so the inspector can show and save this Mission response.
 */
using System;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class MissionUnityEvent : UnityEvent<Mission> { }
}
