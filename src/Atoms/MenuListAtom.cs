/*
 * Menu list asset holding a runtime-only list, created via Atoms/Menu/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Menu/ListAtom",
        fileName = "MenuListAtom",
        order = 1)]
    public class MenuListAtom : GameAtomList<Menu> { }
}
