/*
 * Mission event asset; raising it passes a Mission to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Mission/Event",
        fileName = "MissionEvent",
        order = 1)]
    public class MissionEvent : GameEvent<Mission> { }
}
