/*
 * Holds one primary plan as a plain record: its offering identifiers and status, a payment type, a
 * price and a monthly cost as decimals, an expiry date, a validity in months, and each allowance
 * and note as display text in English and in Arabic.
 */
using System;
using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A primary plan offering with its price and the texts of its allowances.
    /// </summary>
    public class PrimaryPlan
    {
        public string OfferingId { get; set; }
        public string OfferingCode { get; set; }
        public string OfferingShortName { get; set; }
        /// <summary>
        /// OfferingStatus and PaymentType each have one member, Imported and MonthlyPayment, and a
        /// new PrimaryPlan holds these.
        /// </summary>
        public OfferingStatus OfferingStatus { get; set; }
        public decimal Price { get; set; }
        public decimal MonthlyCost { get; set; }
        public PaymentType PaymentType { get; set; }
        /// <summary>
        /// ExpirationDate is not nullable, so a plan whose date is not set holds DateTime.MinValue.
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        public string DisplayNameEN { get; set; }
        public string DisplayNameAR { get; set; }
        /// <summary>
        /// Allowance amounts are kept as display text, not numbers, so they can't be added up or
        /// compared as amounts.
        /// </summary>
        public string DataAllEN { get; set; }
        public string DataSocialEN { get; set; }
        public string VoiceOnNetEN { get; set; }
        public string VoiceOffNetEN { get; set; }
        public string SMSAmountEN { get; set; }
        public string GigaCoinsEN { get; set; }
        public string DataAllAR { get; set; }
        public string DataSocialAR { get; set; }
        public string VoiceOnNetAR { get; set; }
        public string VoiceOffNetAR { get; set; }
        public string SMSAmountAR { get; set; }
        public string GigaCoinsAR { get; set; }
        public string VoiceInternationalEN { get; set; }
        public string VoiceInternationalAR { get; set; }
        public int MonthlyValidity { get; set; }
        public string Comment1EN { get; set; }
        public string Comment1AR { get; set; }
        public string Comment2EN { get; set; }
        public string Comment2AR { get; set; }
    }
}
