/*
 * Removes UTF-16 surrogate characters, such as emoji, from the text on each change. If the base
 * LateUpdate throws, it logs the text and clears it.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Text.RegularExpressions;

public class UIInputField : InputField
{
    protected override void Start()
    {
        onValueChanged.AddListener(OnInputValue);
    }

    private void OnInputValue(string value)
    {
        text = Regex.Replace(text, @"\p{Cs}", "");
    }

    protected override void LateUpdate()
    {
        try
        {
            base.LateUpdate();
        }
        catch
        {
            HDebug.LogError("Err InputField, text:" + text, true);
            this.text = string.Empty;
        }
    }
}
