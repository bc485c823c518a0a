using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// An interest that a customer can pick, with its English and Arabic names and images.
    /// </summary>
    public class Interest
    {
        public int Id { get; set; }
        public string EnglishName { get; set; }
        public string ArabicName { get; set; }
        public string ImageEN { get; set; }
        public string ImageAR { get; set; }
        public ActiveStatus Status { get; set; }
    }
}
