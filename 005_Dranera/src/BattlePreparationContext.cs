/// <summary>
/// What a battle location needs to prepare a battle's waves: the state the server sent and the
/// component that makes the preparation requests.
/// </summary>
public class BattlePreparationContext
{
    public BattlePreparationContext(BattlePreparingStateData battlePreparingStateData, IBattlePreparationComponent battlePreparationComponent)
    {
        BattlePreparingStateData = battlePreparingStateData;
        BattlePreparationComponent = battlePreparationComponent;
    }

    public BattlePreparingStateData BattlePreparingStateData { get; private set; }

    public IBattlePreparationComponent BattlePreparationComponent { get; private set; }
}
