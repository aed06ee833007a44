/// <summary>
/// Stacks its children one under another by their widget sizes, as a table does.
/// </summary>
public class UILayout : UITable
{
}
