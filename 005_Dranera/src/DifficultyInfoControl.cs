using System.Linq;
using UnityEngine;

/// <summary>
/// How hard an opponent is for the player's army, from the average level of the opponent's
/// soldiers against that of the army's ready fighters: easy below one level under, hard above one
/// level over, normal between.
/// </summary>
public class DifficultyInfoControl : MonoBehaviour
{
    private const float LEVEL_TOLERANCE = 1f;

    [SerializeField]
    private GameObject easyIndicator;

    [SerializeField]
    private GameObject normalIndicator;

    [SerializeField]
    private GameObject hardIndicator;

    public void Setup(Army army, OpponentData opponent)
    {
        Soldier[] fighters = army.ReadyFighters;
        float armyLevel = fighters.Length > 0 ? (float)fighters.Average(soldier => soldier.Level) : 0f;
        var opponentSoldiers = opponent.RaidOpponentData.Soldiers;
        float opponentLevel = opponentSoldiers.Count > 0 ? (float)opponentSoldiers.Average(soldier => soldier.Level) : 0f;

        float difference = opponentLevel - armyLevel;
        easyIndicator.SetActive(difference < -LEVEL_TOLERANCE);
        hardIndicator.SetActive(difference > LEVEL_TOLERANCE);
        normalIndicator.SetActive(Mathf.Abs(difference) <= LEVEL_TOLERANCE);
    }
}
