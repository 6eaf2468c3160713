/*
 * Bool list asset holding a runtime-only list, created via Atoms/Bool/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Bool/ListAtom",
        fileName = "BoolListAtom",
        order = 1)]
    public class BoolListAtom : GameAtomList<bool> { }
}
