namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// The price of one roaming service with one operator in one country.
    /// </summary>
    public class RoamingTariff
    {
        public string CountryEN { get; set; }
        public string CountryAR { get; set; }
        public string OperatorEN { get; set; }
        public string OperatorAR { get; set; }
        public string ServiceEN { get; set; }
        public string ServiceAR { get; set; }
        public string PriceEN { get; set; }
        public string PriceAR { get; set; }
    }
}
