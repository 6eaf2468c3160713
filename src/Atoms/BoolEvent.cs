/*
 * Bool event asset; raising it passes a bool to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Bool/Event",
        fileName = "BoolEvent",
        order = 1)]
    public class BoolEvent : GameEvent<bool> { }
}
