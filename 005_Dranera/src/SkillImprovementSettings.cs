/*
 * Six colours are set in the inspector as locked and unlocked pairs for the row, its name and its
 * description, and read back through getters that cannot change them.
 */
using UnityEngine;

/// <summary>
/// Colours of the skill improvement rows, locked and unlocked.
/// </summary>
public class SkillImprovementSettings : MonoBehaviour
{
    /// <summary>
    /// A colour field left unset in the inspector keeps Color's default of all components zero,
    /// which is transparent black.
    /// </summary>
    [SerializeField]
    private Color lockedColor;

    [SerializeField]
    private Color lockedDescriptionColor;

    [SerializeField]
    private Color lockedNameColor;

    [SerializeField]
    private Color unlockedColor;

    [SerializeField]
    private Color unlockedDescriptionColor;

    [SerializeField]
    private Color unlockedNameColor;

    public Color LockedColor
    {
        get { return lockedColor; }
    }

    public Color LockedDescriptionColor
    {
        get { return lockedDescriptionColor; }
    }

    public Color LockedNameColor
    {
        get { return lockedNameColor; }
    }

    public Color UnlockedColor
    {
        get { return unlockedColor; }
    }

    public Color UnlockedDescriptionColor
    {
        get { return unlockedDescriptionColor; }
    }

    public Color UnlockedNameColor
    {
        get { return unlockedNameColor; }
    }
}
