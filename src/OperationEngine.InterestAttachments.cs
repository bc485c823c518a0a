/*
 * Builds seed attachment rows for interests, giving each interest one English and one Arabic image
 * picked at random from the file names that GetFileNames returns. Each picked file name, minus its
 * last four characters, is parsed as the attachment's Guid. The URL is built from _webIp plus a
 * language folder.
 */
using Bogus;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
        private IEnumerable<Attachment> GenerateInterestAttachments(IEnumerable<Interest> interests)
        {
            var attachments = new List<Attachment>();
            var fileNamesEn = GetFileNames("en", "interest").ToList();
            var fileNamesAr = GetFileNames("ar", "interest").ToList();

            // Random is unseeded, so picks differ between runs, and one file can be picked for
            // several interests, giving them the same GuidId.
            Random random = new Random();

            foreach (var interest in interests)
            {
                // If the English list is empty, Next(0, 0) returns 0, and indexing it then throws.
                var fileNameIndex = random.Next(0, fileNamesEn.Count);

                // The rules read the captured fileNameIndex, and Generate(1) runs them at once,
                // before the Arabic pick reassigns it.
                attachments.AddRange(new Faker<Attachment>()
                 .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[fileNameIndex].Substring(0, fileNamesEn[fileNameIndex].Length - 4)))
                .RuleFor(x => x.FileName, f => fileNamesEn[fileNameIndex])
                .RuleFor(x => x.FileType, f => ".png")
                .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/en/interest/{fileNamesEn[fileNameIndex]}")
                .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                .RuleFor(x => x.Category, f => AttachmentCategory.InstructorProfilePicture)
                .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                .RuleFor(x => x.InterestId, f => interest.Id)
                .Generate(1));

                // The Arabic pick is independent of the English pick.
                fileNameIndex = random.Next(0, fileNamesAr.Count);

                attachments.AddRange(new Faker<Attachment>()
                 .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[fileNameIndex].Substring(0, fileNamesAr[fileNameIndex].Length - 4)))
                .RuleFor(x => x.FileName, f => fileNamesAr[fileNameIndex])
                .RuleFor(x => x.FileType, f => ".png")
                .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/ar/interest/{fileNamesAr[fileNameIndex]}")
                .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                .RuleFor(x => x.Category, f => AttachmentCategory.InstructorProfilePicture)
                .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                .RuleFor(x => x.InterestId, f => interest.Id)
                .Generate(1));
            }

            // Holds two rows per interest, or none if interests is empty.
            return attachments;
        }
    }
}
