/*
 * Element list asset holding a runtime-only list, created via Atoms/Element/ListAtom.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Element/ListAtom",
        fileName = "ElementListAtom",
        order = 1)]
    public class ElementListAtom : GameAtomList<Element> { }
}
