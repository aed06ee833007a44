using System;
using UnityEngine;

/// <summary>
/// A button that raises Click when the UI camera sends it a click, unless it is disabled.
/// </summary>
public class UIEventButton : MonoBehaviour
{
    [SerializeField]
    private bool enabledForInput = true;

    public event Action Click;

    public bool isEnabled
    {
        get { return enabledForInput; }
        set { enabledForInput = value; }
    }

    protected void OnClick()
    {
        if (enabledForInput && Click != null)
        {
            Click();
        }
    }
}
