/// <summary>
/// The skills grid of the army's arsenal.
/// </summary>
public class ArsenalGridView : SkillsGridView
{
}
