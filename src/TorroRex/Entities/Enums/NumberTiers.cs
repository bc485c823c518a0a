namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The tier of a phone number.
    /// </summary>
    public enum NumberTiers
    {
        Diamond,
        Pearl,
        Silver,
        Gold
    }
}
