/*
 * Int list asset holding a runtime-only list, created via Atoms/Int/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Int/ListAtom",
        fileName = "IntListAtom",
        order = 1)]
    public class IntListAtom : GameAtomList<int> { }
}
