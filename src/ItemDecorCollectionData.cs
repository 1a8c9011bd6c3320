using Google2u;

/// <summary>
/// One decor collection tile: its table row and its index in the claimed-collection list.
/// </summary>
public struct ItemDecorCollectionData
{
    public DecorCollectionRow decorCollectionRow;
    public int index;
}
