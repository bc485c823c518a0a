namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// What an attachment is used for.
    /// </summary>
    public enum AttachmentCategory
    {
        InstructorProfilePicture,
        BenefitLogo,
        BenefitCover,
        BenefitThumbnail,
        BenefitBanner,
        BenefitGallery,
        CWImage,
        OffersImage
    }
}
