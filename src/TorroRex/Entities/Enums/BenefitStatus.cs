namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The publishing state of a benefit.
    /// </summary>
    public enum BenefitStatus
    {
        Draft,
        Published
    }
}
