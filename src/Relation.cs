/*
 * A directed link between two elements, with a type. On enable it registers itself with each end
 * it can be traversed from.
 */
using UnityEngine;

[CreateAssetMenu]
public class Relation : ScriptableObject
{
    [SerializeField] private RelationType _type;
    [SerializeField] private Element _from;
    [SerializeField] private Element _to;

    public RelationType Type => _type;

    public Element From => _from;
    public Element To => _to;

    void OnEnable()
    {
        // The type and both elements must be assigned, or enabling this asset fails.
        if (Type.ForwardTraversable)
            From.AddRelation(this);
        if (Type.BackwardsTraversable)
            To.AddRelation(this);
    }
}
