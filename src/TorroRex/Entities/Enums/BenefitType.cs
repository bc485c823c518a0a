namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The type of a benefit; the default value is never given to a benefit.
    /// </summary>
    public enum BenefitType
    {
        None,
        Event,
        Voucher
    }
}
