/*
 * Holds one benefit as a plain record, with no behaviour of its own: its type, category,
 * notification and distribution methods, publishing status, dates, stock and flags. Each text and
 * link is kept twice, once in English and once in Arabic.
 */
using System;
using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A benefit offered to customers; an event has an EventDate, any other type an EndDate.
    /// </summary>
    public class Benefit
    {
        public int Id { get; set; }
        /// <summary>
        /// A new Benefit starts with the first member of each enum: Type None, Category General,
        /// NotificationType Email, DistributionType Online and Status Draft.
        /// </summary>
        public BenefitType Type { get; set; }
        public BenefitCategory Category { get; set; }
        public NotificationMethod NotificationType { get; set; }
        public DistributionMethod DistributionType { get; set; }
        public DateTime StartDate { get; set; }
        public BenefitStatus Status { get; set; }
        /// <summary>
        /// EndDate and EventDate stay null until set, while an unset StartDate is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? EndDate { get; set; }
        public DateTime? EventDate { get; set; }
        public string SkuCode { get; set; }
        public int AvailableQuantity { get; set; }
        public string NameEN { get; set; }
        public string DescriptionTeaserEN { get; set; }
        public string DescriptionEN { get; set; }
        public string LocationEN { get; set; }
        public string NameAR { get; set; }
        public string DescriptionTeaserAR { get; set; }
        public string DescriptionAR { get; set; }
        public string LocationAR { get; set; }
        public bool IsLimitedToOneUser { get; set; }
        public bool IsShownToGuests { get; set; }
        public bool IsFeatured { get; set; }
        public string ButtonUrlEN { get; set; }
        public string ButtonUrlAR { get; set; }
        public string GooglePlayUrlEN { get; set; }
        public string GooglePlayUrlAR { get; set; }
        public string AppleStoreUrlEN { get; set; }
        public string AppleStoreUrlAR { get; set; }
    }
}
