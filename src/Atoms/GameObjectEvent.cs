/*
 * GameObject event asset; raising it passes a GameObject to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/GameObject/Event",
        fileName = "GameObjectEvent",
        order = 1)]
    public class GameObjectEvent : GameEvent<GameObject> { }
}
