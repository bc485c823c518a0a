/*
 * Checks three rules of menu option 1. Delete is offered only when the connection names localhost.
 * Decimals survive a culture with a comma separator. A missing attachments folder stops the seed
 * before any row is written.
 */
using System.Globalization;
using System.IO;
using Xunit;

namespace TorroRex.DataSeeder.Tests
{
    /// <summary>
    /// The rules and error paths that seeding the database rests on.
    /// </summary>
    [Collection("Console")]
    public class RuleTests
    {
        [Fact]
        public void DeleteIsNotOfferedWhenTheConnectionDoesNotNameLocalhost()
        {
            using var seeder = new Seeder();
            seeder.Start("Y\n1\nN\n");

            var output = seeder.Start("Y\n1\nY\n", host: "127.0.0.1");

            Assert.DoesNotContain("Delete operation", output);
            Assert.Equal(20, seeder.Counts()["Interest"]);
        }

        [Fact]
        public void DecimalsReachTheDatabaseWhenTheCultureWritesACommaDecimalSeparator()
        {
            using var seeder = new Seeder();
            var culture = CultureInfo.CurrentCulture;
            // de-DE writes 1.5 as "1,5". The finally block restores the culture so later tests on
            // this thread keep the old one.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                seeder.Start("Y\n1\nN\n");
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var prices = seeder.Select<decimal>("SELECT Price FROM NumberCategoryMapping");
            Assert.Equal(4, prices.Count);
            Assert.All(prices, price => Assert.InRange(price, 15m, 100m));
            // At least one price must keep its fraction, so a seed that rounds prices to whole
            // numbers fails.
            Assert.Contains(prices, price => price != decimal.Truncate(price));
        }

        [Fact]
        public void MissingAttachmentsFolderStopsSeedBeforeAnyRowIsWritten()
        {
            using var seeder = new Seeder();

            Assert.Throws<DirectoryNotFoundException>(() => seeder.Start("Y\n1\nN\n", attachments: Path.Combine(Seeder.Root, "no-such-folder")));

            Assert.All(seeder.Counts(), table => Assert.Equal(0, table.Value));
        }
    }
}
