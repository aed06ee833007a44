using UnityEngine;

/// <summary>
/// The screen of the military base rooms.
/// </summary>
public class RoomScreen : MenuScreen
{
    /// <summary>
    /// Shows a collected skill flying from the world position; the effect is written to the log.
    /// </summary>
    public void PlaySkillCollectFX(Vector3 worldPosition, Skill skill)
    {
        Logger.Log(string.Format("Skill {0} collected at {1}", skill.Name, worldPosition), "UI");
    }
}
