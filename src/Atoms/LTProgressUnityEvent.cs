/*
 * Marked Serializable so the inspector can show and save this LTProgress response.
 */
using System;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class LTProgressUnityEvent : UnityEvent<LTProgress> { }
}
