/*
 * A Text subclass carrying a serialized textID; Awake stores the object's own Text component in
 * textComponent.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextEX : Text {

    Text textComponent;

    [SerializeField]
    public uint textID;

    protected override void Awake()
    {
        textComponent = this.GetComponent<Text>();
    }

    static readonly string no_breaking_spacing = "\u00A0";    //non-breaking-spacing
}
