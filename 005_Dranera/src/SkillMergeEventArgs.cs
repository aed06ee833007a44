using System;

/// <summary>
/// Two skills merged into one.
/// </summary>
public class SkillMergeEventArgs : EventArgs
{
}
