namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A tag that plans are grouped by.
    /// </summary>
    public class PlanTag
    {
        public string NameEN { get; set; }
        public string NameAR { get; set; }
    }
}
