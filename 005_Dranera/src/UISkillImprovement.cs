/*
 * Fills one skill improvement row with name, progress toward the maximum, description and an icon,
 * using locked or unlocked styling chosen from the unlock level compared with the current skill
 * level.
 */
using Dranera.PocketTroopers.Common.Configuration;
using UnityEngine;

public class UISkillImprovement : MonoBehaviour
{
	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel upgradableLabel;

	[SerializeField]
	private UICellProgressBar parameterProgress;

	[SerializeField]
	private UILabel descriptionLabel;

	[SerializeField]
	private UISprite iconSprite;

	[SerializeField]
	private UITable descriptionTable;

	[SerializeField]
	private SkillImprovementSettings settings;

	public void Setup(SkillImprovementConfig improvement, int skillLevel, bool isShowUpgrades)
	{
		nameLabel.text = Loc.Skill.GetSkillImprovementName(improvement, skillLevel);
		parameterProgress.Set(improvement.GetValue(skillLevel), improvement.MaxValue);
		descriptionLabel.text = Loc.Skill.GetSkillImprovementDescription(improvement, skillLevel);
		// Locked when the unlock level exceeds the skill level: unlock 5 at level 3 shows the
		// level-required text and the locked icon.
		if (improvement.GetUnlockLevel() > skillLevel)
		{
			upgradableLabel.text = string.Format(GetTranslation("LevelRequired"), improvement.GetUnlockLevel());
			upgradableLabel.color = settings.LockedColor;
			descriptionLabel.color = settings.LockedDescriptionColor;
			nameLabel.effectStyle = UILabel.Effect.None;
			nameLabel.color = settings.LockedNameColor;
			iconSprite.spriteName = "Locked";
		}
		else
		{
			// A maxed value clears the next-level text; otherwise the text shows the next level
			// that raises this improvement.
			if (improvement.GetValue(skillLevel) >= improvement.MaxValue)
			{
				upgradableLabel.text = string.Empty;
			}
			else
			{
				int nextLevelToUpgrade = improvement.GetNextLevelToUpgrade(skillLevel);
				upgradableLabel.text = string.Format(GetTranslation("LevelToNextRequired"), nextLevelToUpgrade);
			}
			upgradableLabel.color = settings.UnlockedColor;
			descriptionLabel.color = settings.UnlockedDescriptionColor;
			nameLabel.effectStyle = UILabel.Effect.Outline;
			nameLabel.effectDistance = new Vector2(2f, 2f);
			nameLabel.color = settings.UnlockedNameColor;
			iconSprite.spriteName = improvement.Name.ToString();
		}
		// The upgrade line is hidden by the caller's flag even after its text and color are set.
		upgradableLabel.gameObject.SetActive(isShowUpgrades);
		// Reposition runs after the label texts change, and MakePixelPerfect after the sprite name
		// changes, so layout and icon size follow the new content.
		descriptionTable.Reposition();
		iconSprite.MakePixelPerfect();
	}

	private string GetTranslation(string key)
	{
		return Loc.GetTranslation("PopupSkillInfo", key);
	}
}
