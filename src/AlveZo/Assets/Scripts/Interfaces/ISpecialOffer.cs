namespace AlveZo.Assets.Scripts.Interfaces
{
    /// <summary>
    /// Marks a special offer panel.
    /// </summary>
    public interface ISpecialOffer
    {
    }
}
