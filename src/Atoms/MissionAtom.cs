/*
 * Mission value asset, creatable from the Atoms/Mission/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Mission/Atom",
        fileName = "MissionAtom",
        order = 1)]
    public class MissionAtom : GameAtom<Mission> { }
}
