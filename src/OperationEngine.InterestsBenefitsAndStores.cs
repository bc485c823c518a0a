/*
 * Builds in-memory seed entities for interests, benefits, tags, benefit-tag links, free units,
 * store types and stores with Bogus fakers, and returns them as lists for the rest of the seeding
 * engine. Most fakers take names from fixed arrays by Bogus's per-faker index, which starts at 0
 * for each new Faker and rises by one per generated object, so each generate count matches its
 * array length. The link and child generators take id collections, so the parent rows and their
 * ids must exist before those methods are called.
 */
using Bogus;
using Bogus.DataSets;
using Microsoft.Extensions.Configuration;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
        #region Generate Methods

        /// <summary>
        /// Returns ten interests named Interest1 to Interest10, with image URLs that point at the
        /// attachment folder on the _webIp host.
        /// </summary>
        private List<Interest> GenerateInterests()
        {
            // Image file names are read once per call, and each interest picks one at random for
            // each language, so two interests can share an image.
            var fileNamesEn = GetFileNames("en", "interest");
            var fileNamesAr = GetFileNames("ar", "interest");

            // Only the array length sets the count; asking the faker for more objects than there
            // are names would index past the end.
            var names = new[] { "Interest1", "Interest2", "Interest3", "Interest4", "Interest5", "Interest6", "Interest7", "Interest8", "Interest9", "Interest10" };
            var faker = new Faker<Interest>()
                            .RuleFor(x => x.EnglishName, f => names[f.IndexFaker])
                            .RuleFor(x => x.ArabicName, f => new Lorem(_locale).Word())
                            .RuleFor(x => x.ImageEN, f => $"http://{_webIp}/attachments/en/interest/{f.PickRandom(fileNamesEn)}")
                            .RuleFor(x => x.ImageAR, f => $"http://{_webIp}/attachments/ar/interest/{f.PickRandom(fileNamesAr)}")
                            .RuleFor(x => x.Status, f => f.PickRandom<ActiveStatus>());

            // GenerateLazy streams objects, and ToList forces all ten to be built here, so each
            // one gets its index before the method returns.
            return faker.GenerateLazy(names.Length).ToList();
        }

        /// <summary>
        /// Links random benefits to random tags, using ids the caller has already saved; both
        /// collections must be non-empty for PickRandom.
        /// </summary>
        private List<BenefitTag> GenerateBenefitTags(IEnumerable<int> benefitIds, IEnumerable<int> tagIds)
        {
            // The benefit and the tag are picked independently for each row.
            var faker = new Faker<BenefitTag>()
                            .RuleFor(x => x.BenefitId, f => f.PickRandom(benefitIds))
                            .RuleFor(x => x.TagId, f => f.PickRandom(tagIds));

            // The count is fixed at 20, whatever the sizes of the two id sets.
            return faker.GenerateLazy(20).ToList();
        }

        /// <summary>
        /// Returns ten benefits whose date fields depend on the benefit type.
        /// </summary>
        private List<Benefit> GenerateBenefits()
        {
            var names = new[] { "Benefit1", "Benefit2", "Benefit3", "Benefit4", "Benefit5", "Benefit6", "Benefit7", "Benefit8", "Benefit9", "Benefit10" };
            // Rules run in the order they are registered, so the (f, x) rules for EndDate and
            // EventDate can read the Type and StartDate set above. The default BenefitType value
            // is never picked. StartDate falls within the next three days. An Event gets only an
            // EventDate, and any other type gets only an EndDate, each 60 to 180 days after the
            // start: a start one day from now gives a date between day 61 and day 181, with the
            // other field null.
            var faker = new Faker<Benefit>()
                            .RuleFor(x => x.Type, f => (f.PickRandomWithout(default(BenefitType))))
                            .RuleFor(x => x.Category, f => f.PickRandom<BenefitCategory>())
                            .RuleFor(x => x.NotificationType, f => f.PickRandom<NotificationMethod>())
                            .RuleFor(x => x.DistributionType, f => f.PickRandom<DistributionMethod>())
                            .RuleFor(x => x.StartDate, f => f.Date.Between(DateTime.Now, DateTime.Now.AddDays(3)))
                            .RuleFor(x => x.Status, f => f.PickRandom<BenefitStatus>())
                            .RuleFor(x => x.EndDate, (f, x) => x.Type != BenefitType.Event ? f.Date.Between(x.StartDate.AddDays(60), x.StartDate.AddDays(180)) : (DateTime?)null)
                            .RuleFor(x => x.EventDate, (f, x) => x.Type == BenefitType.Event ? f.Date.Between(x.StartDate.AddDays(60), x.StartDate.AddDays(180)) : (DateTime?)null)
                            .RuleFor(x => x.SkuCode, (f, b) => f.Random.String(10))
                            .RuleFor(x => x.AvailableQuantity, f => f.Random.Number(100, 1000))
                            .RuleFor(x => x.NameEN, f => names[f.IndexFaker])
                            .RuleFor(x => x.DescriptionTeaserEN, f => new Lorem("en").Sentence(3))
                            .RuleFor(x => x.DescriptionEN, f => new Lorem("en").Sentence(8))
                            .RuleFor(x => x.LocationEN, f => new Lorem("en").Word())
                            .RuleFor(x => x.NameAR, f => new Lorem(_locale).Word())
                            .RuleFor(x => x.DescriptionTeaserAR, f => new Lorem(_locale).Sentence(3))
                            .RuleFor(x => x.DescriptionAR, f => new Lorem(_locale).Sentence(8))
                            .RuleFor(x => x.LocationAR, f => new Lorem(_locale).Word())
                            .RuleFor(x => x.IsLimitedToOneUser, f => f.Random.Bool())
                            .RuleFor(x => x.IsShownToGuests, f => f.Random.Bool())
                            .RuleFor(x => x.IsFeatured, f => f.Random.Bool())
                            .RuleFor(x => x.ButtonUrlEN, f => f.Internet.Url())
                            .RuleFor(x => x.ButtonUrlAR, f => f.Internet.Url())
                            .RuleFor(x => x.GooglePlayUrlEN, f => f.Internet.Url())
                            .RuleFor(x => x.GooglePlayUrlAR, f => f.Internet.Url())
                            .RuleFor(x => x.AppleStoreUrlEN, f => f.Internet.Url())
                            .RuleFor(x => x.AppleStoreUrlAR, f => f.Internet.Url());

            return faker.Generate(names.Length).ToList();
        }

        /// <summary>
        /// Returns ten tags; OrderPosition takes the faker index, so Tag1 through Tag10 get
        /// positions 0 to 9 in the same order as their names.
        /// </summary>
        private List<Tag> GenerateTags()
        {
            var names = new[] { "Tag1", "Tag2", "Tag3", "Tag4", "Tag5", "Tag6", "Tag7", "Tag8", "Tag9", "Tag10" };
            var faker = new Faker<Tag>()
                                        .RuleFor(x => x.NameEN, f => names[f.IndexFaker])
                                        .RuleFor(x => x.NameAR, f => new Lorem(_locale).Sentence(1))
                                        .RuleFor(x => x.OrderPosition, f => f.IndexFaker)
                                        .RuleFor(x => x.Status, f => f.PickRandom<ActiveStatus>());

            return faker.Generate(names.Length).ToList();
        }


        /// <summary>
        /// Returns eleven free units, one for each entry of the two parallel arrays below, each
        /// tied to a random measure unit from the given ids.
        /// </summary>
        private List<FreeUnit> GenerateFreeUnits(IEnumerable<int> measureUnitIds)
        {
            // typeIds and typeNames are matched by position, so both arrays must keep the same
            // length and order; the count comes from typeNames.
            var typeIds = new[]
                {
                "C_40003", "C_40001", "C_60001", "C_50002",
                "C_40004", "C_400022","C_400021", "C_400012",
                "C_400011", "C_40005","C_400015"
                };

            var typeNames = new[]
                {
                    "DataLocal", "VoiceLocal","GIGA Cent", "DataLocalTopup",
                    "SMSIDD", "SMSLocalOffnet", "SMSLocalOnnet","VoiceLocalOffnet",
                    "VoiceLocalOnnet","SocialMedia","InternationalZone"
                 };

            // TypeName, NameEN and NameAR all hold the same type name, and Division and every
            // order column take the index, so the unit at index 3 is DataLocalTopup with all its
            // orders equal to 3.
            var faker = new Faker<FreeUnit>()
                            .RuleFor(x => x.TypeId, f => typeIds[f.IndexFaker])
                            .RuleFor(x => x.TypeName, f => typeNames[f.IndexFaker])
                            .RuleFor(x => x.NameEN, f => typeNames[f.IndexFaker])
                            .RuleFor(x => x.NameAR, f => typeNames[f.IndexFaker])
                            .RuleFor(x => x.Division, f => f.IndexFaker)
                            .RuleFor(x => x.PrepaidOrder, f => f.IndexFaker)
                            .RuleFor(x => x.PostpaidOrder, f => f.IndexFaker)
                            .RuleFor(x => x.MBBOrder, f => f.IndexFaker)
                            .RuleFor(x => x.GuestOrder, f => f.IndexFaker)
                            .RuleFor(x => x.MeasureUnitId, f => f.PickRandom(measureUnitIds));

            return faker.Generate(typeNames.Length).ToList();
        }

        /// <summary>
        /// Returns the three store types as active, using the same text for the Arabic and English
        /// names.
        /// </summary>
        private IEnumerable<StoreType> GenerateStoreType()
        {
            var names = new[] { "SIM & Recharge", "RBM Booths", "Experience" };
            var faker = new Faker<StoreType>()
                                        .RuleFor(st => st.EnglishName, f => names[f.IndexFaker])
                                        .RuleFor(st => st.ArabicName, f => names[f.IndexFaker])
                                        .RuleFor(st => st.Status, f => ActiveStatus.Active);

            return faker.Generate(names.Length);
        }

        /// <summary>
        /// Returns three active stores, each tied to a random store type id, which must come from
        /// store types that are already saved.
        /// </summary>
        private IEnumerable<Store> GenerateStore(IEnumerable<int> storeTypeIds)
        {
            var names = new[] { "Store 1", "Store 2", "Store 3" };
            // Latitude and Longitude are strings: the index digit is appended to the decimal text,
            // which keeps its trailing zero, so store 0 gets "23.5567700" and store 2 gets
            // "23.5567702". LocationPoint is left null, and the country, operating-time and
            // pickup-code values are fixed.
            var faker = new Faker<Store>()
                                .RuleFor(s => s.NameEN, f => names[f.IndexFaker])
                                .RuleFor(s => s.NameAR, f => new Lorem(_locale).Sentence(1))
                                .RuleFor(s => s.Latitude, f => (23.556770M).ToString() + f.IndexFaker.ToString())
                                .RuleFor(s => s.Longitude, f => (58.376222M).ToString() + f.IndexFaker.ToString())
                                .RuleFor(s => s.LocationPoint, f => null)
                                .RuleFor(s => s.CountryEN, f => "Saudi Arabia")
                                .RuleFor(s => s.CountryAR, f => "المملكة العربية السعودية")
                                .RuleFor(s => s.RegionEN, f => new Lorem("en").Sentence(1))
                                .RuleFor(s => s.RegionAR, f => new Lorem(_locale).Sentence(1))
                                .RuleFor(s => s.CityEN, f => f.Address.City())
                                .RuleFor(s => s.CityAR, f => f.Address.City())
                                .RuleFor(s => s.PhoneNumber, f => f.Phone.PhoneNumber())
                                .RuleFor(s => s.Email, f => f.Internet.Email())
                                .RuleFor(s => s.Status, f => ActiveStatus.Active)
                                .RuleFor(s => s.OperatingTimeEN, f => "-")
                                .RuleFor(s => s.OperatingTimeAR, f => "-")
                                .RuleFor(s => s.PickupLocationCode, f => "12345")
                                .RuleFor(s => s.AddressAR, f => f.Address.FullAddress())
                                .RuleFor(s => s.AddressEN, f => f.Address.FullAddress())
                                .RuleFor(s => s.StoreTypeId, f => f.PickRandom(storeTypeIds));

            // Generate returns a list typed here as IEnumerable, and its count comes from the
            // names array.
            return faker.Generate(names.Length);
        }


        #endregion
    }
}
