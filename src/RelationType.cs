/*
 * A relation kind asset that sets a colour, which directions may be traversed, and the text shown
 * for each direction.
 */
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu]
public class RelationType : ScriptableObject
{
    [SerializeField] private Color _color = Color.cyan;
    [SerializeField] private bool _forwardTraversable = true;
    /// <summary>
    /// Data saved under the field name _symmetric still loads into this field.
    /// </summary>
    [FormerlySerializedAs("_symmetric")][SerializeField] private bool _backwardsTraversable = false;
    /// <summary>
    /// The forward description is shown when the player stands at the From end.
    /// </summary>
    [SerializeField] private string forwardDesc = "";
    [SerializeField] private string backwardsDesc = "";

    public Color Color => _color;
    public bool ForwardTraversable => _forwardTraversable;
    public bool BackwardsTraversable => _backwardsTraversable;
    public string ForwardDesc => forwardDesc;
    public string BackwardsDesc => backwardsDesc;
}
