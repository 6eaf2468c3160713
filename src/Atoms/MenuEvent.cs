/*
 * Menu event asset; raising it passes a Menu to every registered listener.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Menu/Event",
        fileName = "MenuEvent",
        order = 1)]
    public class MenuEvent : GameEvent<Menu> { }
}
