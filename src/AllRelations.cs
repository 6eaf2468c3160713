/*
 * Keeps an inspector-set array of Relation assets on a scene object.
 */
using UnityEngine;

public class AllRelations : MonoBehaviour
{
    [SerializeField]
    private Relation[] _relations;
}
