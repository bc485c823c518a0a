namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A kind of free unit, with its display order for each customer group.
    /// </summary>
    public class FreeUnit
    {
        public string TypeId { get; set; }
        public string TypeName { get; set; }
        public string NameEN { get; set; }
        public string NameAR { get; set; }
        public int Division { get; set; }
        public int PrepaidOrder { get; set; }
        public int PostpaidOrder { get; set; }
        public int MBBOrder { get; set; }
        public int GuestOrder { get; set; }
        public int MeasureUnitId { get; set; }
    }
}
