/*
 * Menu value asset, creatable from the Atoms/Menu/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Menu/Atom",
        fileName = "MenuAtom",
        order = 1)]
    public class MenuAtom : GameAtom<Menu> { }
}
