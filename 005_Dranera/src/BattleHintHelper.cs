using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// Shows a short hint over a soldier in battle: the damage taken, or a miss. The hint is a copy
/// of the prefab "Battle/BattleHint" whose label shows the text; it goes away after a second.
/// </summary>
public static class BattleHintHelper
{
    private const string HINT_PREFAB_PATH = "Battle/BattleHint";

    private const float HINT_HEIGHT = 2f;

    private const float HINT_LIFE_TIME = 1f;

    public static void ShowDamageHint(Transform soldier, DamageLogItem damageItem)
    {
        string text = string.Format(damageItem.IsCritical ? "-{0}!" : "-{0}", damageItem.Amount);
        ShowHint(soldier, text, damageItem.IsCritical ? Color.yellow : Color.red);
    }

    public static void ShowMissHint(Transform soldier)
    {
        ShowHint(soldier, "Miss", Color.white);
    }

    private static void ShowHint(Transform soldier, string text, Color color)
    {
        Logger.Log(string.Format("{0}: {1}", soldier.name, text), "BATTLE_HINTS", 2);

        var hint = (GameObject)Object.Instantiate(Resources.Load(HINT_PREFAB_PATH));
        hint.transform.position = soldier.position + Vector3.up * HINT_HEIGHT;
        var label = hint.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = text;
            label.color = color;
        }

        Object.Destroy(hint, HINT_LIFE_TIME);
    }
}
