/*
 * GameObject value asset, creatable from the Atoms/GameObject/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/GameObject/Atom",
        fileName = "GameObjectAtom",
        order = 1)]
    public class GameObjectAtom : GameAtom<GameObject> { }
}
