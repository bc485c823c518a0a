/*
 * Drives the seeder's console menu end to end. Each test builds a Seeder and passes Start all of
 * its typed answers as one newline-separated string. It then reads rows back with Select, or
 * per-table totals with Counts, to check what that menu path wrote. The answers follow the prompts
 * in order: Y or N to go on, a menu number, and for option 1 a Y or N to delete first. xUnit never
 * runs two tests of the "Console" collection at once.
 */
using System.IO;
using System.Linq;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using Xunit;

namespace TorroRex.DataSeeder.Tests
{
    /// <summary>
    /// One test for each answer to the engine's menu.
    /// </summary>
    [Collection("Console")]
    public class MenuTests
    {
        [Fact]
        public void AnsweringNWritesNothing()
        {
            using var seeder = new Seeder();

            // N as the first answer makes the later answers change nothing, so every counted table
            // stays at zero.
            seeder.Start("N\n1\nN\n");

            Assert.All(seeder.Counts(), table => Assert.Equal(0, table.Value));
        }

        [Fact]
        public void SeedDatabaseFillsEveryTableWithLinkedRows()
        {
            using var seeder = new Seeder();

            Assert.Contains("Finished seeding database", seeder.Start("Y\n1\nN\n"));

            var interests = seeder.Select<int>("SELECT Id FROM Interest");
            var benefits = seeder.Select<int>("SELECT Id FROM Benefit");
            var attachments = seeder.Select<Attachment>("SELECT Id, InterestId, BenefitId, Category FROM Attachment");
            // Expects 10 interests with 20 attachments pointing at them, and 10 benefits with 100
            // attachments. The counts only take links whose id matches a row read back, so a
            // dangling foreign key makes them fall short.
            Assert.Equal(10, interests.Count);
            Assert.Equal(20, attachments.Count(a => a.InterestId is int id && interests.Contains(id)));
            Assert.Equal(10, benefits.Count);
            Assert.Equal(100, attachments.Count(a => a.BenefitId is int id && benefits.Contains(id)));
            Assert.Equal(20, seeder.Select<BenefitTag>("SELECT BenefitId, TagId FROM BenefitTag").Count(t => benefits.Contains(t.BenefitId)));

            var faqTags = seeder.Select<int>("SELECT Id FROM FAQTag");
            Assert.Equal(5, seeder.Select<int>("SELECT FAQTagId FROM FAQ").Count(faqTags.Contains));

            var carousel = seeder.Select<CarouselEntity>("SELECT ImageUrlEn, ImageUrlAr FROM CarouselEntity");
            // Expects one carousel row per file in the English carousel folder, each row holding
            // both an English and an Arabic path.
            Assert.Equal(Directory.GetFiles(Path.Combine(Seeder.Attachments, "en", "carousel")).Length, carousel.Count);
            Assert.All(carousel, c => Assert.Contains("/en/carousel/", c.ImageUrlEn));
            Assert.All(carousel, c => Assert.Contains("/ar/carousel/", c.ImageUrlAr));

            var storeTypes = seeder.Select<int>("SELECT Id FROM StoreType");
            Assert.Equal(3, seeder.Select<int>("SELECT StoreTypeId FROM Store").Count(storeTypes.Contains));

            // Teaser images must be attachments of category OffersImage, not just any attachment
            // id.
            var offerImages = attachments.Where(a => a.Category == AttachmentCategory.OffersImage).Select(a => a.Id).ToList();
            Assert.Equal(5, seeder.Select<int>("SELECT TeaserImageId FROM Offer").Count(offerImages.Contains));

            var counts = seeder.Counts();
            Assert.Equal(1, counts["Settings"]);
            Assert.Equal(6, counts["PlanTag"]);
            Assert.Equal(7, counts["SecondaryPlan"]);
            Assert.Equal(4, counts["NumberCategoryMapping"]);
            Assert.Equal(3, counts["PrimaryPlan"]);
            Assert.Equal(11, counts["FreeUnit"]);
            Assert.Equal(20, counts["RoamingTariff"]);
            Assert.Equal(3, counts["CareerVacancy"]);
            Assert.Equal(1, counts["Product"]);
        }

        [Fact]
        public void DeleteBeforeSeedingLeavesOneSeedInTheDeletedTables()
        {
            using var seeder = new Seeder();
            seeder.Start("Y\n1\nN\n");
            var once = seeder.Counts();

            // The second run answers Y to the delete question.
            seeder.Start("Y\n1\nY\n");

            var twice = seeder.Counts();
            // Each table the delete clears ends with the same count as after one seed. Offer is
            // not cleared, so the second seed adds to the first: n offers become 2n.
            foreach (var table in new[] { "Attachment", "Interest", "BenefitTag", "Benefit", "Tag", "FAQ", "FAQTag", "CarouselEntity", "SecondaryPlan", "PlanTag", "NumberCategoryMapping", "Settings", "Store", "StoreType", "PrimaryPlan", "FreeUnit", "RoamingTariff", "Product" })
            {
                Assert.Equal(once[table], twice[table]);
            }
            Assert.Equal(2 * once["Offer"], twice["Offer"]);
        }

        [Fact]
        public void SeedSematiCountriesWritesEveryNationalityInArabic()
        {
            using var seeder = new Seeder();

            Assert.Contains("Finished seeding countries", seeder.Start("Y\n2\n"));

            var nationalities = seeder.Select<Nationality>("SELECT NameAR, NameEN, SematiNationalityId FROM Nationality");
            // Counts distinct ids rather than rows, so a repeated id brings the total below 307.
            Assert.Equal(307, nationalities.Select(n => n.SematiNationalityId).Distinct().Count());
            // An Arabic name may hold only Arabic letters, spaces, slashes and hyphens, so a Latin
            // or garbled name fails.
            Assert.All(nationalities, n => Assert.Matches(@"^[\p{IsArabic} /-]+$", n.NameAR));
            Assert.Equal("العربية السعودية", nationalities.Single(n => n.SematiNationalityId == 113).NameAR);
        }

        [Fact]
        public void SeedCountriesWritesEveryCountry()
        {
            using var seeder = new Seeder();

            Assert.Contains("Finished seeding countries", seeder.Start("Y\n3\n"));

            var countries = seeder.Select<Country>("SELECT NameAR, NameEN FROM Country");
            Assert.Equal(135, countries.Count);
            // Pins both names of the last of the 135 rows read back.
            Assert.Equal(("النرويج", "Norway"), (countries[^1].NameAR, countries[^1].NameEN));
        }

        [Fact]
        public void UnknownChoiceWritesNothing()
        {
            using var seeder = new Seeder();

            Assert.Contains("Invalid operation selected", seeder.Start("Y\n4\n"));

            // An option outside 1 to 3 only prints the error, and every table stays empty.
            Assert.All(seeder.Counts(), table => Assert.Equal(0, table.Value));
        }
    }
}
