namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The kind of file that was uploaded.
    /// </summary>
    public enum AttachmentFileType
    {
        Image,
        AnyImageType
    }
}
