/*
 * Holds one job opening as a plain record: the date it was added and, in English and in Arabic,
 * its title, subtitle, and the title and text of its requirements and responsibilities.
 */
using System;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// An open position with its requirements and responsibilities.
    /// </summary>
    public class CareerVacancy
    {
        /// <summary>
        /// An unset AddedDate is DateTime.MinValue.
        /// </summary>
        public DateTime AddedDate { get; set; }
        public string TitleEN { get; set; }
        public string TitleAR { get; set; }
        public string SubtitleEN { get; set; }
        public string SubtitleAR { get; set; }
        public string RequirementsTitleEN { get; set; }
        public string RequirementsTitleAR { get; set; }
        public string RequirementsDescriptionEN { get; set; }
        public string RequirementsDescriptionAR { get; set; }
        public string ResponsibilitiesTitleEN { get; set; }
        public string ResponsibilitiesTitleAR { get; set; }
        public string ResponsibilitiesDescriptionEN { get; set; }
        public string ResponsibilitiesDescriptionAR { get; set; }
    }
}
