namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The category of a benefit.
    /// </summary>
    public enum BenefitCategory
    {
        General,
        Special
    }
}
