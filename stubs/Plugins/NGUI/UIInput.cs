// Stand-in for the NGUI plugin: a text input holding its value and the validator set on it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);

    public string value = string.Empty;

    public OnValidate onValidate;
}
