/*
 * Holds one shop product as a plain record: English and Arabic title and description, a featured
 * flag, a decimal price, a cover photo link, and its SKU, name and barcode.
 */
namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A product sold in the shop.
    /// </summary>
    public class Product
    {
        public string TitleEN { get; set; }
        public string TitleAR { get; set; }
        public string DescriptionEN { get; set; }
        public string DescriptionAR { get; set; }
        public bool IsFeatured { get; set; }
        public decimal Price { get; set; }
        public string CoverPhotoUrl { get; set; }
        public string SKU { get; set; }
        public string Name { get; set; }
        public string Barcode { get; set; }
    }
}
