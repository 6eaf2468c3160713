/*
 * Int value asset, creatable from the Atoms/Int/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Int/Atom",
        fileName = "IntAtom",
        order = 1)]
    public class IntAtom : GameAtom<int> { }
}
