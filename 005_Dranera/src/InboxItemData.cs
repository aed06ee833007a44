/// <summary>
/// What an inbox message holds; a collectable one is marked collected on the server when applied.
/// </summary>
public class InboxItemData
{
    public InboxItemData(bool isCollectable)
    {
        IsCollectable = isCollectable;
    }

    public bool IsCollectable { get; private set; }
}
