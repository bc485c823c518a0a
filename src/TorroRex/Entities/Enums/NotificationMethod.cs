namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// How customers are told of a benefit.
    /// </summary>
    public enum NotificationMethod
    {
        Email,
        Sms
    }
}
