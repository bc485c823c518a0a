namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A tag that FAQ entries are grouped by.
    /// </summary>
    public class FAQTag
    {
        public int Id { get; set; }
        public string NameEN { get; set; }
        public string NameAR { get; set; }
    }
}
