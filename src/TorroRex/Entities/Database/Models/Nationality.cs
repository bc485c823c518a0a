namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A nationality of the reference list, keyed by its Semati id.
    /// </summary>
    public class Nationality
    {
        public string NameAR { get; set; }
        public string NameEN { get; set; }
        public int SematiNationalityId { get; set; }
    }
}
