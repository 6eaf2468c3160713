/*
 * Int event asset; raising it passes an int to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Int/Event",
        fileName = "IntEvent",
        order = 1)]
    public class IntEvent : GameEvent<int> { }
}
