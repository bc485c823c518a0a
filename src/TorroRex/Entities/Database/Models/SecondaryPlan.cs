/*
 * Holds one secondary plan as a plain record: its offering, whether it is active and new, its
 * price, measure unit, and benefit and comment texts in English and Arabic.
 */
using System;
using TorroRex.Entities.Enums.Plan;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A GSM, VOIP or roaming plan; only roaming plans carry an operator and a country.
    /// </summary>
    public class SecondaryPlan
    {
        public string OfferingId { get; set; }
        public string OfferingName { get; set; }
        public bool IsActive { get; set; }
        public DateTime ActivationStartDate { get; set; }
        /// <summary>
        /// A new SecondaryPlan has PlanType GSM, the enum's first member.
        /// </summary>
        public PlanType PlanType { get; set; }
        public bool IsNew { get; set; }
        /// <summary>
        /// NewEndDate is not nullable, so it holds DateTime.MinValue when not set, also on plans
        /// whose IsNew is false.
        /// </summary>
        public DateTime NewEndDate { get; set; }
        public int MeasureUnitId { get; set; }
        public string Comment1EN { get; set; }
        public string Comment2EN { get; set; }
        public string Comment1AR { get; set; }
        public string Comment2AR { get; set; }
        public decimal Price { get; set; }
        public string MainBenefitEN { get; set; }
        public string MainBenefitAR { get; set; }
        public string AdditionalBenefitEN { get; set; }
        public string AdditionalBenefitAR { get; set; }
        public string OperatorNameEN { get; set; }
        public string OperatorNameAR { get; set; }
        public string CountryEN { get; set; }
        public string CountryAR { get; set; }
    }
}
