/// <summary>
/// An action that can take another action's work into itself.
/// </summary>
public interface ICombinableAction
{
    bool CanCombineWithAction(ICombinableAction action);

    void CombineWithAction(ICombinableAction action);
}
