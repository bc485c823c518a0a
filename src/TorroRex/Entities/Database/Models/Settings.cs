using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A setting stored as text under its key.
    /// </summary>
    public class Settings
    {
        public SettingsType Key { get; set; }
        public string Value { get; set; }
    }
}
