/*
 * LTProgress event asset; raising it passes an LTProgress to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/LTProgress/Event",
        fileName = "LTProgressEvent",
        order = 1)]
    public class LTProgressEvent : GameEvent<LTProgress> { }
}
