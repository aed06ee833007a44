using Dranera.PocketTroopers.Common;
using System;
using System.Linq;
using UnityEngine;

public class WoundControl : MonoBehaviour
{
    /// <summary>
    /// Reference to the progress bar that will show the wound.
    /// </summary>
    [SerializeField]
    private UIProgressBar woundProgressBar;

    /// <summary>
    /// Reference to the label that will show the wound.
    /// </summary>
    [SerializeField]
    private UILabel woundLabel;

    /// <summary>
    /// progress bar foreground image
    /// </summary>
    [SerializeField]
    private UISprite progressForeground;

    private int woundPercentModifier;

    public void Setup(WoundName woundName)
    {
        woundLabel.text = string.Format("{0} wound", woundName);
        // One enum name is assumed to be the zero wound, so the remaining names divide 100 percent
        // between them.
        woundPercentModifier = Enum.GetNames(typeof(WoundName)).Length - 1;
        // With five names, the step is 25, so a wound of value 2 shows as 50 percent. Integer
        // division drops any remainder.
        int woundPercent = (100 / woundPercentModifier) * (int)woundName;
        woundProgressBar.value = woundPercent / 100f;
        progressForeground.color = GetColor(woundPercent);
    }

    private Color32 GetColor(int value)
    {
        // Colour runs from red through yellow to green. At 0 it is red, at 50 it is red 255 and
        // green 255 (yellow), and at 100 red falls to 0.
        byte red = (byte)(value < 50 ? 255 : Math.Min(255, Math.Round(256 - (value - 50) * 5.12)));
        byte green = (byte)(value > 50 ? 255 : Math.Min(255, Math.Round(value * 5.12)));
    
        return new Color32(red, green, 0x00, 0xff);
    }
}
