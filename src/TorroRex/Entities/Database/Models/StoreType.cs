/*
 * Holds one kind of store: its id, English and Arabic names and active status.
 */
using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A kind of store.
    /// </summary>
    public class StoreType
    {
        public int Id { get; set; }
        public string EnglishName { get; set; }
        public string ArabicName { get; set; }
        public ActiveStatus Status { get; set; }
    }
}
