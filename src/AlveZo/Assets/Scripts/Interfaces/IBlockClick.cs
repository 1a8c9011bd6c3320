namespace AlveZo.Assets.Scripts.Interfaces
{
    /// <summary>
    /// A buy button that ignores clicks while a store purchase is pending; IAPManager clears
    /// isBlockClick when the purchase ends.
    /// </summary>
    public interface IBlockClick
    {
        bool isBlockClick { get; set; }
    }
}
