using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// The banner with the result of a battle.
/// </summary>
public class BattleResultView : MonoBehaviour
{
    [SerializeField]
    private UILabel resultLabel;

    public void Show(BattleResult battleResult)
    {
        gameObject.SetActive(true);
        resultLabel.text = Loc.GetTranslation("Battle", battleResult.ToString());
    }
}
