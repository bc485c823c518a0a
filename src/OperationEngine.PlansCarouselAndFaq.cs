/*
 * Builds in-memory seed records with Bogus for secondary and roaming plans, a settings row, plan
 * tags, carousel image attachments, carousel entries, FAQ tags and FAQs. Fixed arrays supply the
 * English values, matched by position to the index of each generated object. Arabic-side fields
 * are random Lorem text from the shared _locale field. Measure unit ids, FAQ tag ids and carousel
 * image URLs come in from the caller. Attachment URLs are built from the shared _webIp field.
 */
namespace TorroRex.DataSeeder.Services
{
    using Bogus;
    using Bogus.DataSets;
    using TorroRex.DataSeeder.Services.Contracts;
    using TorroRex.Entities.Database.Models;
    using TorroRex.Entities.Enums;
    using TorroRex.Entities.Enums.Plan;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <inheritdoc cref="IDataSeederEngine" />
    public partial class OperationEngine : IDataSeederEngine
    {
        #region Private generators
        /// <summary>
        /// Creates one plan per entry in names, so four plans. IndexFaker runs 0..3 and selects the
        /// same position in names, benefits and addBenefits. The offering id uses IndexVariable,
        /// which this Faker starts at 0 and bumps once per object, so it stays on the same position
        /// too. Each plan takes a random id from measureUnitIds, so an empty sequence makes the
        /// pick fail.
        /// </summary>
        private IEnumerable<SecondaryPlan> GenerateSecondaryPlans(IEnumerable<int> measureUnitIds)
        {
            string[] names = new[] { "Plan1", "Plan2", "Plan3", "Plan4" };
            string[] benefits = new[] { "100 mins", "200 mins", "400 mins", "600 mins" };
            string[] addBenefits = new[] { "+ 10 mins", "+ 20 mins", "+ 40 mins", "+ 60 mins" };
            // Offering ids match plan names by position. Generate takes its count from
            // names.Length, so every array here must be at least that long or the indexers run
            // past the end.
            string[] offerings = new[] { "3000004",
                 "3000009",
                  "5000003",
                   "5000004" };
            // English comments use a fixed "en" Lorem and Arabic ones a new Lorem per value in the
            // _locale locale. ActivationStartDate is bounded by now and 100 days earlier.
            // NewEndDate falls 180 to 360 days ahead.
            return new Faker<SecondaryPlan>()
                .RuleFor(x => x.OfferingId, f => offerings[f.IndexVariable++])
                .RuleFor(x => x.OfferingName, f => "Huawei " + names[f.IndexFaker])
                .RuleFor(x => x.IsActive, f => f.Random.Bool())
                .RuleFor(x => x.ActivationStartDate, f => f.Date.Between(DateTime.UtcNow, DateTime.UtcNow.AddDays(-100)))
                .RuleFor(x => x.PlanType, f => f.PickRandom(PlanType.GSM, PlanType.VOIP))
                .RuleFor(x => x.IsNew, f => f.Random.Bool())
                .RuleFor(x => x.NewEndDate, f => f.Date.Between(DateTime.UtcNow.AddDays(180), DateTime.Now.AddDays(360)))
                .RuleFor(x => x.MeasureUnitId, f => f.PickRandom(measureUnitIds))
                .RuleFor(x => x.Comment1EN, f => new Lorem("en").Sentence(7))
                .RuleFor(x => x.Comment2EN, f => new Lorem("en").Sentence(7))
                .RuleFor(x => x.Comment1AR, f => new Lorem(_locale).Sentence(7))
                .RuleFor(x => x.Comment2AR, f => new Lorem(_locale).Sentence(7))
                .RuleFor(x => x.Price, f => f.Random.Decimal(1000000, 0.1m))
                .RuleFor(x => x.MainBenefitEN, f => benefits[f.IndexFaker])
                .RuleFor(x => x.MainBenefitAR, f => new Lorem(_locale).Word())
                .RuleFor(x => x.AdditionalBenefitEN, f => addBenefits[f.IndexFaker])
                .RuleFor(x => x.AdditionalBenefitAR, f => new Lorem(_locale).Word())
                .Generate(names.Length);
        }

        /// <summary>
        /// Follows the secondary-plan pattern for three plans, with PlanType fixed to Roaming and
        /// added operator and country fields. For example, index 1 gives "Plan6", "Bangladesh",
        /// "Operator2", "250 mins", "+ 25 mins" and offering "3000013".
        /// </summary>
        private IEnumerable<SecondaryPlan> GenerateRoamingPlans(IEnumerable<int> measureUnitIds)
        {
            string[] names = new[] { "Plan5", "Plan6", "Plan7" };
            string[] countries = new[] { "GCC", "Bangladesh", "Saudi Arabia" };
            string[] operatorNames = new[] { "Operator1", "Operator2", "Operator3" };
            string[] benefits = new[] { "150 mins", "250 mins", "450 mins" };
            string[] addBenefits = new[] { "+ 15 mins", "+ 25 mins", "+ 45 mins" };
            string[] offerings = new[]
            {
                "3000010",
                "3000013",
                "3000012"
            };
            return new Faker<SecondaryPlan>()
                .RuleFor(x => x.OfferingId, f => offerings[f.IndexVariable++])
                .RuleFor(x => x.OfferingName, f => "Huawei roaming " + names[f.IndexFaker])
                .RuleFor(x => x.IsActive, f => f.Random.Bool())
                .RuleFor(x => x.ActivationStartDate, f => f.Date.Between(DateTime.UtcNow, DateTime.UtcNow.AddDays(-100)))
                .RuleFor(x => x.PlanType, f => PlanType.Roaming)
                .RuleFor(x => x.IsNew, f => f.Random.Bool())
                .RuleFor(x => x.NewEndDate, f => f.Date.Between(DateTime.UtcNow.AddDays(180), DateTime.Now.AddDays(360)))
                .RuleFor(x => x.MeasureUnitId, f => f.PickRandom(measureUnitIds))
                .RuleFor(x => x.Comment1EN, f => new Lorem("en").Sentence(7))
                .RuleFor(x => x.Comment2EN, f => new Lorem("en").Sentence(7))
                .RuleFor(x => x.Comment1AR, f => new Lorem(_locale).Sentence(7))
                .RuleFor(x => x.Comment2AR, f => new Lorem(_locale).Sentence(7))
                .RuleFor(x => x.Price, f => f.Random.Decimal(1000000, 0.1m))
                .RuleFor(x => x.MainBenefitEN, f => benefits[f.IndexFaker])
                .RuleFor(x => x.MainBenefitAR, f => new Lorem(_locale).Word())
                .RuleFor(x => x.AdditionalBenefitEN, f => addBenefits[f.IndexFaker])
                .RuleFor(x => x.AdditionalBenefitAR, f => new Lorem(_locale).Word())
                .RuleFor(x => x.OperatorNameEN, f => operatorNames[f.IndexFaker])
                .RuleFor(x => x.OperatorNameAR, f => new Lorem(_locale).Word())
                .RuleFor(x => x.CountryEN, f => countries[f.IndexFaker])
                .RuleFor(x => x.CountryAR, f => new Lorem(_locale).Word())
                .Generate(names.Length);
        }

        /// <summary>
        /// Returns a single settings row whose value is kept as a string.
        /// </summary>
        private IEnumerable<Settings> GenerateSettings()
        {
            return new List<Settings>
            {
                new Settings { Key = SettingsType.CWEntityCount, Value = "10000" }
            };
        }

        /// <summary>
        /// Six tags, with fixed English names by position and a random Arabic word for each.
        /// </summary>
        private IEnumerable<PlanTag> GeneratePlanTags()
        {
            string[] names = new[] { "PlanTag1", "PlanTag2", "PlanTag3", "PlanTag4", "PlanTag5", "PlanTag6" };
            return new Faker<PlanTag>()
                .RuleFor(x => x.NameEN, f => names[f.IndexFaker])
                .RuleFor(x => x.NameAR, f => new Lorem(_locale).Word())
                .Generate(names.Length);
        }


        /// <summary>
        /// Returns the English attachments first and the Arabic ones after them. Each list has one
        /// record per file name returned by GetFileNames for that language's carousel folder.
        /// </summary>
        private IEnumerable<Attachment> GenerateCarouselAttachments()
        {
            List<Attachment> attachments = new();
            List<string> fileNamesEn = GetFileNames("en", "carousel").ToList();
            List<string> fileNamesAr = GetFileNames("ar", "carousel").ToList();
            // GuidId is the file name minus its last four characters, the ".png" extension. For
            // example, a 40-character name yields the range 0..36, a 36-character GUID string.
            // Guid.Parse throws FormatException when the remaining text is not a GUID, so every
            // file in the folder must be named this way.
            attachments.AddRange(new Faker<Attachment>()
                .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesEn[f.IndexFaker][0..(fileNamesEn[f.IndexFaker].Length - 4)]))
                .RuleFor(x => x.FileName, f => fileNamesEn[f.IndexFaker])
                .RuleFor(x => x.FileType, f => ".png")
                .RuleFor(x => x.FileUrl, f => "http://" + _webIp + "/attachments/en/carousel/" + fileNamesEn[f.IndexFaker])
                .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                .RuleFor(x => x.Category, f => AttachmentCategory.CWImage)
                .RuleFor(x => x.FileLanguage, f => ServiceLanguage.English)
                .Generate(fileNamesEn.Count));
            // Mirrors the English pass, changing only the "ar" URL segment and the Arabic
            // FileLanguage. Its count comes from the Arabic files alone, so the two lists may
            // differ in length.
            attachments.AddRange(new Faker<Attachment>()
                .RuleFor(x => x.GuidId, f => Guid.Parse(fileNamesAr[f.IndexFaker][0..(fileNamesAr[f.IndexFaker].Length - 4)]))
                .RuleFor(x => x.FileName, f => fileNamesAr[f.IndexFaker])
                .RuleFor(x => x.FileType, f => ".png")
                .RuleFor(x => x.FileUrl, f => "http://" + _webIp + "/attachments/ar/carousel/" + fileNamesAr[f.IndexFaker])
                .RuleFor(x => x.UploadedFileType, f => AttachmentFileType.Image)
                .RuleFor(x => x.Category, f => AttachmentCategory.CWImage)
                .RuleFor(x => x.FileLanguage, f => ServiceLanguage.Arabic)
                .Generate(fileNamesAr.Count));

            return attachments;
        }

        /// <summary>
        /// Makes one entry per English URL and pairs the i-th English URL with the i-th Arabic one.
        /// If fileUrlsAr has fewer items, ElementAt throws ArgumentOutOfRangeException.
        /// </summary>
        private IEnumerable<CarouselEntity> GenerateCarousel(IEnumerable<string> fileUrlsEn, IEnumerable<string> fileUrlsAr)
        {
            List<CarouselEntity> carousel = new();
            // A new Faker is built and Generate(1) runs inside each iteration. This way the
            // lambdas read i while it still holds the current index. Status is a random
            // ActiveStatus value.
            for (int i = 0; i < fileUrlsEn.Count(); i++)
                carousel.AddRange(new Faker<CarouselEntity>()
                    .RuleFor(x => x.TitleEN, f => new Lorem("en").Sentence(5))
                    .RuleFor(x => x.TitleAR, f => new Lorem(_locale).Sentence(5))
                    .RuleFor(x => x.DescriptionEn, f => new Lorem("en").Sentence(10))
                    .RuleFor(x => x.DescriptionAr, f => new Lorem(_locale).Sentence(10))
                    .RuleFor(x => x.ImageUrlEn, f => fileUrlsEn.ElementAt(i))
                    .RuleFor(x => x.ImageUrlAr, f => fileUrlsAr.ElementAt(i))
                    .RuleFor(x => x.Status, f => f.PickRandom<ActiveStatus>())
                    .Generate(1));
            return carousel;
        }

        /// <summary>
        /// Ten FAQ tags, with fixed English names and random Arabic words.
        /// </summary>
        private IEnumerable<FAQTag> GenerateFAQTags()
        {
            string[] names = new[] { "FTag1", "FTag2", "FTag3", "FTag4", "FTag5", "FTag6", "FTag7", "FTag8", "FTag9", "FTag10" };
            return new Faker<FAQTag>()
                .RuleFor(x => x.NameEN, f => names[f.IndexFaker])
                .RuleFor(x => x.NameAR, f => new Lorem(_locale).Word())
                .Generate(names.Length);
        }

        /// <summary>
        /// Always produces five FAQs, each tagged with a random pick from tagIds. A tag can
        /// therefore get several FAQs or none, and an empty tagIds makes the pick fail.
        /// </summary>
        private IEnumerable<FAQ> GenerateFAQ(IEnumerable<int> tagIds)
        {
            return new Faker<FAQ>()
                .RuleFor(x => x.FAQTagId, f => f.PickRandom(tagIds))
                .RuleFor(x => x.QuestionEN, f => new Lorem("en").Sentence(10))
                .RuleFor(x => x.QuestionAR, f => new Lorem(_locale).Sentence(10))
                .RuleFor(x => x.AnswerEN, f => new Lorem("en").Sentence(40))
                .RuleFor(x => x.AnswerAR, f => new Lorem(_locale).Sentence(40))
                .Generate(5);
        }
        #endregion
    }
}
