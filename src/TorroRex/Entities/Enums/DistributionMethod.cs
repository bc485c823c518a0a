namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// How a benefit reaches customers.
    /// </summary>
    public enum DistributionMethod
    {
        Online,
        InStore
    }
}
