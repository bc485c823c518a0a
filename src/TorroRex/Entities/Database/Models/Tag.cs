using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A tag that benefits are grouped by.
    /// </summary>
    public class Tag
    {
        public int Id { get; set; }
        public string NameEN { get; set; }
        public string NameAR { get; set; }
        public int OrderPosition { get; set; }
        public ActiveStatus Status { get; set; }
    }
}
