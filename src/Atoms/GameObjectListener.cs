/*
 * Component that forwards a GameObjectEvent's argument to its GameObjectUnityEvent response.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Atoms
{
    public class GameObjectListener : GameEventListener<GameObject, GameObjectUnityEvent, GameObjectEvent> { }
}
