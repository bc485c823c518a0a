namespace TorroRex.Entities.Enums.Plan
{
    /// <summary>
    /// The network that a secondary plan is for.
    /// </summary>
    public enum PlanType
    {
        GSM,
        VOIP,
        Roaming
    }
}
