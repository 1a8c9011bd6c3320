/// <summary>
/// A decor category and an option variant in it; option -1 means the variant in use.
/// </summary>
public struct DecorDataIndex
{
    public int category;
    public int option;
}
