/*
 * Mission list asset holding a runtime-only list, created via Atoms/Mission/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Mission/ListAtom",
        fileName = "MissionListAtom",
        order = 1)]
    public class MissionListAtom : GameAtomList<Mission> { }
}
