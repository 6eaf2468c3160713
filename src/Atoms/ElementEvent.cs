/*
 * Element event asset; raising it passes an Element to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Element/Event",
        fileName = "ElementEvent",
        order = 1)]
    public class ElementEvent : GameEvent<Element> { }
}
