/*
 * Bool value asset, creatable from the Atoms/Bool/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Bool/Atom",
        fileName = "BoolAtom",
        order = 1)]
    public class BoolAtom : GameAtom<bool> { }
}
