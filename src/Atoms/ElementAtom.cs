/*
 * Element value asset, creatable from the Atoms/Element/Atom asset menu.
 */
using UnityEngine;

namespace Atoms
{
    [CreateAssetMenu(
        menuName = "Atoms/Element/Atom",
        fileName = "ElementAtom",
        order = 1)]
    public class ElementAtom : GameAtom<Element> { }
}
