/*
 * Runs a console-driven database seeder that asks for confirmation, then fills the database with
 * generated data, inserts nationalities, or inserts countries. Seed opens one SqlConnection and
 * works through the entity groups in a fixed order. Each group is built by a generator, turned
 * into INSERT SQL by GenerateInsertSQL, and run through Dapper. Groups whose rows are read back
 * with Query supply database ids to later generators: interests and benefits feed their
 * attachments, benefits and tags feed benefit-tag links, FAQ tags feed FAQs, store types feed
 * stores, and attachments feed carousels and offers.
 */
using Bogus;
using Bogus.Extensions.UnitedKingdom;
using Dapper;
using Microsoft.Extensions.Configuration;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
        // private
        private readonly string _connectionString;
        private readonly string _attachmentDirectory;
        private readonly string _webIp;
        private const string DEF_DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

        private readonly string _locale = "ar";
        /// <summary>
        /// Formatting a number with this provider writes a period as the decimal separator,
        /// whatever the current culture is.
        /// </summary>
        private readonly NumberFormatInfo DEF_DECIMAL_SEPARATOR_FORMAT = new NumberFormatInfo() { NumberDecimalSeparator = "." };

        // constructor
        public OperationEngine(IConfigurationRoot configRoot)
        {
            // Each value comes from a top-level configuration key, and a missing key leaves the
            // field null.
            _connectionString = configRoot.GetValue<string>("DefaultConnection");
            _attachmentDirectory = configRoot.GetValue<string>("AttachmentsDirectory");
            _webIp = configRoot.GetValue<string>("WebIP");
        }

        public void Start()
        {
            Console.WriteLine("Database seed will be ran on connection: \n" + _connectionString + "\n");

            Console.WriteLine("Do you wish to proceed (Y/N): ");

            // The comparison ignores case, so both "y" and "Y" proceed. Any other answer,
            // including null when input has ended, makes Start return without touching the
            // database.
            if (string.Equals(Console.ReadLine(), "Y", StringComparison.InvariantCultureIgnoreCase))
            {
                Console.WriteLine("Which operation should be done:");
                Console.WriteLine("1 - Seed database");
                Console.WriteLine("2 - Seed semati countries");
                Console.WriteLine("3 - Seed countries");

                // The answer is matched exactly against "1", "2" and "3" without trimming, so
                // input such as " 1" falls through to the invalid-operation message.
                var operation = Console.ReadLine();

                switch (operation)
                {
                    case "1":
                        {
                            // The delete prompt is offered only when the connection string
                            // contains "localhost" in any casing. Any other server goes straight
                            // to seeding on top of whatever data is already there.
                            if (_connectionString.ToLower().Contains("localhost"))
                            {
                                Console.WriteLine("Do you wish to run Delete operation before seeding? (Y/N): ");
                                if (string.Equals(Console.ReadLine(), "Y", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Delete uses its own connection and finishes before Seed
                                    // opens another one, so seeding starts from the state the
                                    // delete leaves behind.
                                    Delete();
                                }
                            }

                            Seed();
                            break;
                        }
                    case "2":
                        {
                            SeedSematiCountries();
                            break;
                        }
                    case "3":
                        {
                            SeedCountries();
                            break;
                        }
                    default:
                        Console.WriteLine("Invalid operation selected");
                        break;
                }
            }
        }

        #region SEED
        public void Seed()
        {
            // A fixed seed on Bogus's static randomizer makes every generator produce the same
            // values on each run, as long as the generators are called in the same order.
            Bogus.Randomizer.Seed = new Random(8675309);
            // With strict mode off, a Bogus Faker does not demand a rule for every property of the
            // type it fills.
            Bogus.Faker.DefaultStrictMode = false;

            // The connection is never opened explicitly, because Dapper opens a closed connection
            // for each call and closes it again. No transaction wraps these steps, so an exception
            // partway through leaves the earlier groups inserted.
            using (var cn = new SqlConnection(_connectionString))
            {
                #region INTEREST
                //Generate interests
                var interests = GenerateInterests();

                //Insert interests
                var sqlInterest = GenerateInsertSQL(interests, "dbo", true);
                // The generated list is replaced by the rows the insert returns, so later steps
                // see the database-assigned Ids. Buffering reads all rows into memory before the
                // next command uses the connection.
                interests = cn.Query<Interest>(sqlInterest, commandTimeout: null, buffered: true).ToList();

                //Generate interests attachments
                var interestsAttachments = GenerateInterestAttachments(interests);

                //Insert interests attachments
                var sqlInterestsAttachments = GenerateInsertSQL<Attachment>(interestsAttachments, "dbo", false);
                // These attachments are run with Execute and nothing is read back, since no later
                // step needs their ids.
                cn.Execute(sqlInterestsAttachments);
                #endregion

                #region BENEFITS
                // Generate benefits
                var benefits = GenerateBenefits();

                //Insert benefits
                var sqlBenefit = GenerateInsertSQL(benefits, "dbo", true);
                benefits = cn.Query<Benefit>(sqlBenefit, commandTimeout: null, buffered: true).ToList();

                //Generate benefits attachments
                var benefitsAttachments = GenerateBenefitsAttachments(benefits);

                //Insert benefits attachments
                var sqlBenefitsAttachments = GenerateInsertSQL<Attachment>(benefitsAttachments, "dbo", false);
                cn.Execute(sqlBenefitsAttachments);
                #endregion

                #region TAGS
                //Generate tags
                var tags = GenerateTags();

                //Insert tags
                var sqlTag = GenerateInsertSQL(tags, "dbo", true);
                tags = cn.Query<Tag>(sqlTag, commandTimeout: null, buffered: true).ToList();

                //Generate benefits tags
                var benefitsTags = GenerateBenefitTags(benefits.Select(b => b.Id), tags.Select(t => t.Id));

                //Insert benefit tags
                var sqlBenefitsTags = GenerateInsertSQL(benefitsTags, "dbo", false);
                cn.Execute(sqlBenefitsTags);
                #endregion

                #region FAQ
                //Generate FAQ tags
                var faqTags = GenerateFAQTags();

                //Insert FAQ tags
                var sqlFAQTag = GenerateInsertSQL(faqTags, "dbo", true);
                faqTags = cn.Query<FAQTag>(sqlFAQTag, commandTimeout: null, buffered: true).ToList();

                //Generate FAQ
                var faqs = GenerateFAQ(faqTags.Select(b => b.Id));

                //Insert FAQ
                var sqlFAQ = GenerateInsertSQL(faqs, "dbo", false);
                cn.Execute(sqlFAQ);
                #endregion

                #region CAROUSELS
                var carouselAttachments = GenerateCarouselAttachments();

                // Insert carousel attachments
                var sqlCarouselAttachments = GenerateInsertSQL<Attachment>(carouselAttachments, "dbo", true);
                // The returned attachments are split by FileLanguage into English and Arabic URL
                // sequences for GenerateCarousel. Attachments in any other language are not passed
                // on.
                carouselAttachments = cn.Query<Attachment>(sqlCarouselAttachments, commandTimeout: null, buffered: true).ToList();

                var carouselEntities = GenerateCarousel(carouselAttachments.Where(t => t.FileLanguage == ServiceLanguage.English).Select(t => t.FileUrl), carouselAttachments.Where(t => t.FileLanguage == ServiceLanguage.Arabic).Select(t => t.FileUrl));

                // Insert carousel landing page
                var sqlCarouselEntities = GenerateInsertSQL<CarouselEntity>(carouselEntities, "dbo", false);
                cn.Execute(sqlCarouselEntities);
                #endregion

                #region SETTINGS
                var settings = GenerateSettings();
                var sqlSettings = GenerateInsertSQL<Settings>(settings, "dbo", false);
                cn.Execute(sqlSettings);
                #endregion

                #region DATA PLANS
                #region Plan Tags
                var planTags = GeneratePlanTags();
                var sqlPlanTags = GenerateInsertSQL<PlanTag>(planTags, "dbo", true);
                planTags = cn.Query<PlanTag>(sqlPlanTags, commandTimeout: null, buffered: true);
                #endregion

                // Measure units are read from the existing database through this connection rather
                // than generated. The same set is shared by secondary plans, roaming plans and
                // free units, so it is fetched only once.
                var measureUnits = GetMeasureUnitIds(cn);

                #region Secondary Plans
                var secondaryPlans = GenerateSecondaryPlans(measureUnits);
                var sqlSecondaryPlans = GenerateInsertSQL<SecondaryPlan>(secondaryPlans, "dbo", false);
                cn.Execute(sqlSecondaryPlans);
                #endregion

                #region Roaming Plans
                var roamingPlans = GenerateRoamingPlans(measureUnits);
                // Roaming plans use the SecondaryPlan type, so they are written with the same
                // insert shape as secondary plans.
                var sqlRoamingPlans = GenerateInsertSQL<SecondaryPlan>(roamingPlans, "dbo", false);
                cn.Execute(sqlRoamingPlans);
                #endregion

                #region Number Category Mapping
                var numberCategories = GenerateNumberCategories();
                var sqlNumberCategories = GenerateInsertSQL<NumberCategoryMapping>(numberCategories, "dbo", false);
                cn.Execute(sqlNumberCategories);
                #endregion

                #region Store Types
                var storeTypes = GenerateStoreType();
                var sqlStoreTypes = GenerateInsertSQL(storeTypes, "dbo", true);
                // The store types are read back here so that their Ids can be handed to
                // GenerateStore on the next step.
                storeTypes = cn.Query<StoreType>(sqlStoreTypes, commandTimeout: null, buffered: true).ToList();
                #endregion

                #region Stores
                var stores = GenerateStore(storeTypes.Select(st => st.Id));
                var sqlStore = GenerateInsertSQL<Store>(stores, "dbo", false);
                cn.Execute(sqlStore);
                #endregion

                #region Primary Plans
                // Primary plans are generated without any ids from earlier steps in this method.
                var primaryPlans = GeneratePrimaryPlans();
                var sqlPrimaryPlans = GenerateInsertSQL(primaryPlans, "dbo", false);
                cn.Execute(sqlPrimaryPlans);
                #endregion

                #region Free Units
                var freeUnits = GenerateFreeUnits(measureUnits);
                var sqlFreeUnits = GenerateInsertSQL(freeUnits, "dbo", false);
                cn.Execute(sqlFreeUnits);
                #endregion
                #endregion

                #region Roaming tariffs
                var roamingTariff = GenerateRoamingTariffs();
                var sqlRoamingTariff = GenerateInsertSQL(roamingTariff, "dbo", false);
                cn.Execute(sqlRoamingTariff);
                #endregion

                #region CareerVacancies
                //Generate career vacancies
                var careerVacancies = GenerateCareerVacancies();

                //Insert career vacancies
                var sqlCareerVacancies = GenerateInsertSQL(careerVacancies, "dbo", false);
                cn.Execute(sqlCareerVacancies);
                #endregion

                #region PRODUCTS
                var products = GenerateProducts();
                var sqlProducts = GenerateInsertSQL(products, "dbo", false);
                cn.Execute(sqlProducts);


                // The offer attachments are inserted and read back first, because GetOffers takes
                // their database Ids.
                var offerAttachments = GetOfferAttachments();
                // Insert offer attachments
                var sqlOfferAttachments = GenerateInsertSQL(offerAttachments, "dbo", true);
                offerAttachments = cn.Query<Attachment>(sqlOfferAttachments, commandTimeout: null, buffered: true).ToList();

                var offers = GetOffers(offerAttachments.Select(oa => oa.Id));
                var sqlOffers = GenerateInsertSQL(offers, "dbo", false);
                cn.Execute(sqlOffers);
                #endregion

                // This message is reached only if every group succeeded. An exception from any
                // step leaves Seed, and the using block disposes the connection.
                Console.WriteLine("\nFinished seeding database\n");
            }
        }
        #endregion

        #region DELETE
        /// <summary>
        /// Runs the whole batch built by DeleteSql in a single Execute call on a separate
        /// connection. Start reaches this only for connection strings containing localhost, after
        /// the user confirms.
        /// </summary>
        public void Delete()
        {
            using (var cn = new SqlConnection(_connectionString))
            {
                var sql = DeleteSql();
                cn.Execute(sql);
            }
        }

        #endregion

        /// <summary>
        /// Inserts the nationalities from GetNationalities in one Execute call without reading any
        /// rows back. Nothing here checks for existing rows first, and no delete step is offered
        /// before it.
        /// </summary>
        private void SeedSematiCountries()
        {
            using (var cn = new SqlConnection(_connectionString))
            {
                var nationalities = GetNationalities();
                var sqlNationalities = GenerateInsertSQL(nationalities, "dbo", false);
                cn.Execute(sqlNationalities);

                Console.WriteLine("\nFinished seeding countries\n");
            }
        }

        /// <summary>
        /// Works like SeedSematiCountries but with GetCountries as the data source, and prints the
        /// same finishing message.
        /// </summary>
        private void SeedCountries()
        {
            using (var cn = new SqlConnection(_connectionString))
            {
                var countries = GetCountries();
                var sqlCountries = GenerateInsertSQL(countries, "dbo", false);
                cn.Execute(sqlCountries);

                Console.WriteLine("\nFinished seeding countries\n");
            }
        }
    }
}
