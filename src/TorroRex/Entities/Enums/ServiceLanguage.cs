namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The language of an attachment.
    /// </summary>
    public enum ServiceLanguage
    {
        English,
        Arabic
    }
}
