/*
 * LTProgress list asset holding a runtime-only list, created via Atoms/LTProgress/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/LTProgress/ListAtom",
        fileName = "LTProgressListAtom",
        order = 1)]
    public class LTProgressListAtom : GameAtomList<LTProgress> { }
}
