namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// Where an offering came from.
    /// </summary>
    public enum OfferingStatus
    {
        Imported
    }
}
