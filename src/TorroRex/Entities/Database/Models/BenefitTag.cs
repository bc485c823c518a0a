namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// Links a benefit to a tag.
    /// </summary>
    public class BenefitTag
    {
        public int BenefitId { get; set; }
        public int TagId { get; set; }
    }
}
