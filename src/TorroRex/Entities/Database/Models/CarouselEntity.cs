using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// An entry of the landing page carousel, with an image for each language.
    /// </summary>
    public class CarouselEntity
    {
        public string TitleEN { get; set; }
        public string TitleAR { get; set; }
        public string DescriptionEn { get; set; }
        public string DescriptionAr { get; set; }
        public string ImageUrlEn { get; set; }
        public string ImageUrlAr { get; set; }
        public ActiveStatus Status { get; set; }
    }
}
