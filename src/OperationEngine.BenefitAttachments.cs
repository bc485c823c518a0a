/*
 * Builds seed attachment records for a set of benefits without touching the database: each benefit
 * gets ten image attachments, covering the logo, cover, thumbnail, banner and gallery categories
 * once in English and once in Arabic. File names for each language come from GetFileNames, and one
 * is picked at random for every attachment. The chosen name, minus its last four characters, is
 * parsed as the attachment's GuidId. Its URL is built from the _webIp field, the language folder
 * and the name. The caller receives the whole list in memory.
 */
using Bogus;
using TorroRex.DataSeeder.Services.Contracts;
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using Microsoft.Extensions.Configuration;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
        /// <summary>
        /// Returns ten attachments per benefit, in a fixed order: English logo, cover, thumbnail,
        /// banner and gallery, then the same five in Arabic. Three benefits therefore yield thirty
        /// entries. An empty benefits sequence yields an empty list, though both file name lists
        /// are still read.
        /// </summary>
        private IEnumerable<Attachment> GenerateBenefitsAttachments(IEnumerable<Benefit> benefits)
        {
            // Accumulates every generated attachment across all benefits and becomes the return
            // value.
            List<Attachment> attachments = new List<Attachment>();

            // Materialised once per call so the loop can index it and read Count; every file name
            // must be a Guid string followed by a four-character extension, so
            // "3f2504e0-4f89-11d3-9a0c-0305e82c3301.png" (40 characters) is cut to its first 36
            // and parsed, and any other shape makes Guid.Parse throw a FormatException.
            var fileNamesEn = GetFileNames("en", "benefit").ToList();
            // Kept separate from the English list because the two folders may hold different files
            // and different counts, and the Arabic picks are bounded by this list's own Count.
            var fileNamesAr = GetFileNames("ar", "benefit").ToList();

            // One Random instance serves the whole call, and its picks are not reproducible
            // between runs; Next(0, Count) returns 0 to Count - 1, but for an empty list it
            // returns 0 and the index then throws ArgumentOutOfRangeException.
            Random rnd = new Random();
            foreach (var benefit in benefits)
            {
                // The rule lambdas capture rndIndex itself rather than its value; this works only
                // because Generate(1) runs the rules immediately, before rndIndex is reassigned
                // for the next category.
                int rndIndex = rnd.Next(0, fileNamesEn.Count);
                // Picks are independent, so the same file can be chosen for several categories or
                // benefits, and those attachments then carry the same GuidId and FileName;
                // FileType is always ".png", whatever extension the chosen name has.
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[rndIndex].Substring(0, fileNamesEn[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesEn[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/en/benefit/{fileNamesEn[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitLogo)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Same pattern with a fresh random pick, tagged as the English cover image.
                rndIndex = rnd.Next(0, fileNamesEn.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[rndIndex].Substring(0, fileNamesEn[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesEn[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/en/benefit/{fileNamesEn[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitCover)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh pick for the English thumbnail; only Category differs from the preceding
                // blocks.
                rndIndex = rnd.Next(0, fileNamesEn.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[rndIndex].Substring(0, fileNamesEn[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesEn[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/en/benefit/{fileNamesEn[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitThumbnail)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh pick for the English banner.
                rndIndex = rnd.Next(0, fileNamesEn.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[rndIndex].Substring(0, fileNamesEn[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesEn[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/en/benefit/{fileNamesEn[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitBanner)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh pick for the English gallery entry, the last of the five English
                // categories.
                rndIndex = rnd.Next(0, fileNamesEn.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[rndIndex].Substring(0, fileNamesEn[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesEn[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/en/benefit/{fileNamesEn[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitGallery)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));

                // The Arabic half repeats the five categories, drawing from fileNamesAr with its
                // own Count, using the "ar" folder in FileUrl and setting FileLanguage to Arabic.
                rndIndex = rnd.Next(0, fileNamesAr.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[rndIndex].Substring(0, fileNamesAr[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesAr[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/ar/benefit/{fileNamesAr[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitLogo)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh Arabic pick for the cover image.
                rndIndex = rnd.Next(0, fileNamesAr.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[rndIndex].Substring(0, fileNamesAr[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesAr[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/ar/benefit/{fileNamesAr[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitCover)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh Arabic pick for the thumbnail.
                rndIndex = rnd.Next(0, fileNamesAr.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[rndIndex].Substring(0, fileNamesAr[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesAr[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/ar/benefit/{fileNamesAr[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitThumbnail)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh Arabic pick for the banner.
                rndIndex = rnd.Next(0, fileNamesAr.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[rndIndex].Substring(0, fileNamesAr[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesAr[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/ar/benefit/{fileNamesAr[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitBanner)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
                // Fresh Arabic pick for the gallery entry, closing the ten attachments for this
                // benefit.
                rndIndex = rnd.Next(0, fileNamesAr.Count);
                attachments.AddRange(new Faker<Attachment>()
                    .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[rndIndex].Substring(0, fileNamesAr[rndIndex].Length - 4)))
                    .RuleFor(x => x.FileName, f => fileNamesAr[rndIndex])
                    .RuleFor(x => x.FileType, f => ".png")
                    .RuleFor(x => x.FileUrl, f => $"http://{_webIp}/attachments/ar/benefit/{fileNamesAr[rndIndex]}")
                    .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                    .RuleFor(x => x.Category, f => AttachmentCategory.BenefitGallery)
                    .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                    .RuleFor(x => x.BenefitId, f => benefit.Id)
                    .Generate(1));
            }
            // All attachments are already generated at this point, so the caller gets a fully
            // built list and no deferred random picks.
            return attachments;
        }

    }
}
