using System;
using TorroRex.Entities.Enums;

namespace TorroRex.Entities.Database.Models
{
    /// <summary>
    /// A file attached to an interest, a benefit, the carousel or an offer.
    /// </summary>
    public class Attachment
    {
        public int Id { get; set; }
        public Guid GuidId { get; set; }
        public string FileName { get; set; }
        public string FileType { get; set; }
        public string FileUrl { get; set; }
        public AttachmentFileType UploadedFileType { get; set; }
        public AttachmentCategory Category { get; set; }
        public ServiceLanguage FileLanguage { get; set; }
        public int? InterestId { get; set; }
        public int? BenefitId { get; set; }
    }
}
