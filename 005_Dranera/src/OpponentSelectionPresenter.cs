/// <summary>
/// The world map presenter under the name the tutorial looks for.
/// </summary>
public class OpponentSelectionPresenter : OpponentSelectionViewPresenter
{
}
