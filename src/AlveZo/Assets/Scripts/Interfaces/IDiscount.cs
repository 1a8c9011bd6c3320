namespace AlveZo.Assets.Scripts.Interfaces
{
    /// <summary>
    /// Something sold that a discount entry can match by type and product ID.
    /// </summary>
    public interface IDiscount
    {
        string type { get; }
        string productID { get; }
    }
}
