using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// An offer with its content and the attachment shown as its teaser image.
    /// </summary>
    public class Offer
    {
        public string TitleEN { get; set; }
        public string TitleAR { get; set; }
        public string DescriptionEN { get; set; }
        public string DescriptionAR { get; set; }
        public string ContentEN { get; set; }
        public string ContentAR { get; set; }
        public ActiveStatus ActiveStatus { get; set; }
        public int TeaserImageId { get; set; }
    }
}
