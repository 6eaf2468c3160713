/*
 * LTProgress value asset, creatable from the Atoms/LTProgress/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/LTProgress/Atom",
        fileName = "LTProgressAtom",
        order = 1)]
    public class LTProgressAtom : GameAtom<LTProgress> { }
}
