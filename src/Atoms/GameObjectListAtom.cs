/*
 * GameObject list asset holding a runtime-only list, created via Atoms/GameObject/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/GameObject/ListAtom",
        fileName = "GameObjectListAtom",
        order = 1)]
    public class GameObjectListAtom : GameAtomList<GameObject> { }
}
