/*
 * An element category asset that supplies an icon, a tint colour and a display name.
 */
using UnityEngine;

[CreateAssetMenu]
public class ElementType : ScriptableObject
{
    [SerializeField] private Texture _icon;
    [SerializeField] private Color _color = Color.grey;
    [SerializeField] private string _ingameName = "";

    public Texture Icon => _icon;
    public Color Color => _color;
    /// <summary>
    /// An empty in-game name falls back to the asset name.
    /// </summary>
    public string IngameName => (_ingameName != "") ? _ingameName : name;
}
