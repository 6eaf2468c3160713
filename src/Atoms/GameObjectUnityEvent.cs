/*
 * Marked Serializable so the inspector can show and save this GameObject response.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    [Serializable]
    public class GameObjectUnityEvent : UnityEvent<GameObject> { }
}
