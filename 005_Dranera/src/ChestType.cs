/// <summary>
/// Chest kinds; ChestView shows the model whose index equals the value.
/// </summary>
public enum ChestType
{
    LegendaryBig
}
