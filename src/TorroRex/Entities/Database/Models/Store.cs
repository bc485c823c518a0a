/*
 * Holds one store as a plain record: English and Arabic name, country, region, city, address and
 * opening hours, plus contacts, a pickup location code, an active status and a store type id.
 */
using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A store, with its location, contacts and type.
    /// </summary>
    public class Store
    {
        public string NameEN { get; set; }
        public string NameAR { get; set; }
        /// <summary>
        /// Latitude, Longitude and LocationPoint are text, so this class checks no coordinate.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string LocationPoint { get; set; }
        public string CountryEN { get; set; }
        public string CountryAR { get; set; }
        public string RegionEN { get; set; }
        public string RegionAR { get; set; }
        public string CityEN { get; set; }
        public string CityAR { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public ActiveStatus Status { get; set; }
        public string OperatingTimeEN { get; set; }
        public string OperatingTimeAR { get; set; }
        public string PickupLocationCode { get; set; }
        public string AddressAR { get; set; }
        public string AddressEN { get; set; }
        public int StoreTypeId { get; set; }
    }
}
