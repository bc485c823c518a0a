using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// The price and display names of one number tier.
    /// </summary>
    public class NumberCategoryMapping
    {
        public NumberTiers Category { get; set; }
        public string DisplayNameAR { get; set; }
        public string DisplayNameEN { get; set; }
        public decimal Price { get; set; }
        public bool IsActive { get; set; }
    }
}
