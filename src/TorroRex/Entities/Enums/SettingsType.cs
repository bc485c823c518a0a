namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// The key of a setting.
    /// </summary>
    public enum SettingsType
    {
        CWEntityCount
    }
}
