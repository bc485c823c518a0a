namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A country of the reference list.
    /// </summary>
    public class Country
    {
        public string NameAR { get; set; }
        public string NameEN { get; set; }
    }
}
