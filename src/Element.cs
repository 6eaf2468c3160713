/*
 * An element asset with a type, a description and a runtime set of relations. Relation assets add
 * themselves to this set when enabled. The set is not serialized and is cleared on disable.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu]
public class Element : ScriptableObject
{
    [SerializeField] private ElementType _type;
    [Multiline][SerializeField] private string _description = "";
    /// <summary>
    /// Using a HashSet means a relation registered twice is stored only once.
    /// </summary>
    private HashSet<Relation> _relations = new HashSet<Relation>();

    public IReadOnlyCollection<Relation> Relations => _relations;
    public ElementType Type => _type;
    public string Description => _description;

    public void AddRelation(Relation relation)
    {
        _relations.Add(relation);
    }

    private void OnDisable()
    {
        _relations.Clear();
    }
}
