namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// Whether a record is shown.
    /// </summary>
    public enum ActiveStatus
    {
        Active
    }
}
