/*
 * Builds seed data for the database. Bogus fakers fill roaming tariffs, career vacancies, a
 * product, offer attachments and offers, with English text in the EN properties and text from the
 * _locale Lorem in the AR ones. GenerateInsertSQL turns any such list into a single multi-row
 * INSERT statement by reading the entity's properties through reflection, with helper predicates
 * picking how each value is written. GetOffers takes attachment ids from its caller and links one
 * offer to each id. DeleteSql returns one transaction that empties a fixed list of tables, and
 * GetMeasureUnitIds and GetFileNames read existing ids and attachment file names.
 */
#nullable enable
using Bogus;
using Bogus.DataSets;
using Dapper;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : Contracts.IDataSeederEngine
    {
        private IEnumerable<RoamingTariff> GenerateRoamingTariffs()
        {
            string[] countries = { "USA", "Lithuania", "Saudi Arabia" };
            string[] operatorNames = { "AT&T", "Skyline Mobile", "Telecom" };
            string[] services = { "Local calls", "Call back home", "Calls to other countries", "Receiving calls", "Sat call", "Data", "SMS" };
            string[] prices = { "1 GC/min", "2 GC/min", "3 GC/sec", "0.5 GC/sec", "1 GC/event" };

            // Each English field is picked at random from the arrays above, so values can repeat
            // across the 20 rows, while each Arabic field gets a one-word Lorem sentence that has
            // no link to its English pair.
            var faker = new Faker<RoamingTariff>()
                .RuleFor(r => r.CountryEN, f => f.PickRandom(countries))
                .RuleFor(r => r.CountryAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.OperatorEN, f => f.PickRandom(operatorNames))
                .RuleFor(r => r.OperatorAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.ServiceEN, f => f.PickRandom(services))
                .RuleFor(r => r.ServiceAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.PriceEN, f => f.PickRandom(prices))
                .RuleFor(r => r.PriceAR, f => new Lorem(_locale).Sentence(1));

            return faker.Generate(20).ToList();
        }

        private IEnumerable<CareerVacancy> GenerateCareerVacancies()

        {
            string[] careerTitles = { "Project Manager", "Web Developer","Quality Assurance engineer" };

            // TitleEN indexes careerTitles by IndexFaker, so this only stays in range while no
            // more items are generated than there are titles.
            var careerVacancyFaker = new Faker<CareerVacancy>()
                .RuleFor(r => r.AddedDate, f => f.Date.Past())
                .RuleFor(r => r.TitleEN, f => careerTitles[f.IndexFaker])
                .RuleFor(r => r.TitleAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.SubtitleEN, f => new Lorem("en").Sentence(10))
                .RuleFor(r => r.SubtitleAR, f => new Lorem(_locale).Sentence(10))
                .RuleFor(r => r.RequirementsTitleEN, f => "Requirements")
                .RuleFor(r => r.RequirementsTitleAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.RequirementsDescriptionEN, f => new Lorem("en").Sentence(10))
                .RuleFor(r => r.RequirementsDescriptionAR, f => new Lorem(_locale).Sentence(10))
                .RuleFor(r => r.ResponsibilitiesTitleEN, f => "Responsibilities")
                .RuleFor(r => r.ResponsibilitiesTitleAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.ResponsibilitiesDescriptionEN, f => new Lorem("en").Sentence(10))
                .RuleFor(r => r.ResponsibilitiesDescriptionAR, f => new Lorem(_locale).Sentence(10));

            // Generating exactly careerTitles.Length items gives one vacancy per title: 3 titles
            // yield IndexFaker 0, 1 and 2.
            return careerVacancyFaker.Generate(careerTitles.Length).ToList();
        }

        private IEnumerable<Product> GenerateProducts()
        {
            // Every field is fixed except Price, a random integer from 10 to 50, and the cover
            // image URL, so the result is always a single row with SKU UID001.
            var productKSABlueTshirt = new Faker<Product>()
                .RuleFor(r => r.TitleEN, f => "Blue Tshirt")
                .RuleFor(r => r.TitleAR, f => "قميص ازرق")
                .RuleFor(r => r.DescriptionEN, f => "Skyline Mobile Blue T-Shirt")
                .RuleFor(r => r.DescriptionAR, f => "سكاي لاين موبايل تي شيرت أزرق")
                .RuleFor(r => r.IsFeatured, f => true)
                .RuleFor(r => r.Price, f => f.Random.Int(10, 50))
                .RuleFor(r => r.CoverPhotoUrl, f => f.Image.PicsumUrl())
                .RuleFor(r => r.SKU, f => "UID001")
                .RuleFor(r => r.Name, f => "Blue Tshirt")
                .RuleFor(r => r.Barcode, f => "57434783");

            return productKSABlueTshirt.Generate(1).ToList();
        }

        private IEnumerable<Attachment> GetOfferAttachments()
        {
            int maxFake = 5;
            // Five image attachments, each tagged as an offers image with a random language;
            // GuidId is left at its default value.
            return new Faker<Attachment>()
                .RuleFor(r => r.GuidId, f => default)
                .RuleFor(r => r.FileName, f => f.Internet.UserName())
                .RuleFor(r => r.FileType, f => ".png")
                .RuleFor(r => r.FileUrl, f => f.Image.PicsumUrl())
                .RuleFor(r => r.UploadedFileType, f => AttachmentFileType.AnyImageType)
                .RuleFor(r => r.Category, f => AttachmentCategory.OffersImage)
                .RuleFor(r => r.FileLanguage, f => f.Random.Enum<ServiceLanguage>())
                .Generate(maxFake)
                .ToList();
        }

        private IEnumerable<Offer> GetOffers(IEnumerable<int> attachmentsIds)
        {
            // Copied into an array once, so the per-item rule below indexes a fixed sequence
            // rather than enumerating the source again.
            var attachmentsIdsArray = attachmentsIds.ToArray();

            // One offer per attachment id, each using that id as its teaser image: ids [7, 9] give
            // two offers with TeaserImageId 7 and 9, and no ids give an empty list.
            return new Faker<Offer>()
                .RuleFor(r => r.TitleEN, f => new Lorem("en").Sentence(1))
                .RuleFor(r => r.TitleAR, f => new Lorem(_locale).Sentence(1))
                .RuleFor(r => r.DescriptionEN, f => new Lorem("en").Sentence(10))
                .RuleFor(r => r.DescriptionAR, f => new Lorem(_locale).Sentence(10))
                .RuleFor(r => r.ContentEN, f => $"<p>{new Lorem("en").Sentences(10, "\n")}</p>")
                .RuleFor(r => r.ContentAR, f => $"<p>{new Lorem(_locale).Sentences(10, "\n")}</p>")
                .RuleFor(r => r.ActiveStatus, f => f.Random.Enum<ActiveStatus>())
                .RuleFor(r => r.TeaserImageId, f => attachmentsIdsArray[f.IndexFaker])

                .Generate(attachmentsIdsArray.Length)
                .ToList();
        }

        private IEnumerable<int> GetMeasureUnitIds(SqlConnection conn)
        {
            // Dapper maps the single Id column of each MeasureUnit row to an int.
            return conn.Query<int>($"Select Id From MeasureUnit");
        }

        /// <summary>
        /// Columns and values both come from typeof(T).GetProperties() in the same order, so each
        /// value lines up with its column; Id is skipped in both, leaving it to the database. For a
        /// type with Id, Name and IsActive and two rows this yields INSERT INTO [dbo].[T]
        /// ([Name],[IsActive])  VALUES ('a', 1),\n('b', 0).
        /// </summary>
        private string GenerateInsertSQL<T>(IEnumerable<T> values, string schema = "dbo", bool returnValues = false)
        {
            var propertyInfos = typeof(T).GetProperties();

            // With returnValues the OUTPUT clause lists every property, Id included, so the
            // inserted rows come back with their new ids.
            var outputExpression = returnValues ?
                              ("\n OUTPUT " + string.Join(",", propertyInfos.Select(x => $"Inserted.{x.Name}")) + " \n")
                            : "";

            var insertIntoExpression = $"INSERT INTO [{schema}].[{typeof(T).Name}] (" + string.Join(",", propertyInfos.Where(x => x.Name != "Id").Select(x => $"[{x.Name}]")) + ") " + outputExpression + " VALUES ";

            var valueInsertExpressions = new List<string>();

            foreach (var value in values)
            {
                var valueInsertExpression = "(";

                foreach (var property in propertyInfos)
                {
                    if (property.Name != "Id")
                    {
                        var propValue = property.GetValue(value);

                        // A null value is written as null before any type check, so a null
                        // nullable enum or date never reaches the casts below.
                        if (propValue == null)
                        {
                            valueInsertExpression += $"null, ";
                            continue;
                        }

                        //handle enums
                        if (IsEnum(property.PropertyType))
                        {
                            valueInsertExpression += $"{GetEnumNumericalValue(propValue, property.PropertyType)}, ";
                            continue;
                        }

                        //handle string
                        if (IsString(property.PropertyType))
                        {
                            string columnName = property.Name;
                            // Single quotes are doubled, so O'Neil becomes 'O''Neil'.
                            var escapedValue = propValue.ToString()?.Replace("'", "''");
                            // The match is case-insensitive and anywhere in the name, so TitleAR
                            // gets an N'' Unicode literal, and so does Barcode, giving
                            // N'57434783'.
                            if (columnName.Contains("AR", StringComparison.InvariantCultureIgnoreCase))
                            {
                                valueInsertExpression += $"N'{escapedValue}', ";
                            }
                            else
                            {
                                valueInsertExpression += $"'{escapedValue}', ";
                            }
                            continue;
                        }

                        //handle booleans
                        if (IsBoolean(property.PropertyType))
                        {
                            // Booleans become 1 or 0.
                            valueInsertExpression += $"{((bool)propValue ? 1 : 0)}, ";
                            continue;
                        }

                        //handle dates
                        if (IsDate(property.PropertyType))
                        {
                            // Dates are written as quoted strings in the DEF_DATE_TIME_FORMAT
                            // pattern.
                            valueInsertExpression += $"'{((DateTime)propValue).ToString(DEF_DATE_TIME_FORMAT)}', ";
                            continue;
                        }

                        // handle decimal with a dot
                        if (propValue is decimal number)
                        {
                            // Decimals are formatted with DEF_DECIMAL_SEPARATOR_FORMAT, and any
                            // other type falls through to its plain ToString text.
                            valueInsertExpression += $"{number.ToString(DEF_DECIMAL_SEPARATOR_FORMAT)}, ";
                            continue;
                        }

                        valueInsertExpression += $"{propValue}, ";
                    }
                }

                // Removes the trailing ", " left by the last value before closing the row.
                valueInsertExpression = valueInsertExpression[0..^2] + ")";
                valueInsertExpressions.Add(valueInsertExpression);
            }


            var sql = insertIntoExpression + string.Join(",\n", valueInsertExpressions);

            // Every generated statement is echoed to the console before it is returned.
            Console.WriteLine("Executing SQL: \n" + sql);

            return sql;
        }

        private bool IsString(Type type)
        {
            var _type = UnwrapNullable(type);

            // Guid counts as a string here so it is written as a quoted literal.
            return _type == typeof(string) ||
                   _type == typeof(Guid);
        }

        private bool IsBoolean(Type type)
        {
            return UnwrapNullable(type) == typeof(bool);
        }

        private bool IsEnum(Type type)
        {
            // Checked on the unwrapped type, so both an enum and its Nullable form count as enums.
            return UnwrapNullable(type).BaseType == typeof(Enum);
        }

        private bool IsDate(Type type)
        {
            var _type = UnwrapNullable(type);

            return _type == typeof(DateTime) ||
                   _type == typeof(Date);
        }

        private Type UnwrapNullable(Type type)
        {
            // For Nullable<int> this returns int; any non-nullable type is returned unchanged.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return type.GenericTypeArguments.FirstOrDefault();
            }

            return type;
        }

        private object GetEnumNumericalValue(object propValue, Type type)
        {
            type = UnwrapNullable(type);

            // Converts the enum to its underlying integral type, so an int-based member with value
            // 2 is written as 2.
            return Convert.ChangeType(propValue, Enum.GetUnderlyingType(type));

        }

        private IEnumerable<string> GetFileNames(string language, string entity)
        {

            // Files are read from _attachmentDirectory/language/entity, and only their names are
            // returned, without the directory part.
            var entityDirectory = Path.Combine(_attachmentDirectory, language, entity);
            return new DirectoryInfo(entityDirectory)
                .GetFiles()
                .Select(f => f.Name);
        }

        private string DeleteSql()
        {
            // The local function shadows the method's own name and only formats one DELETE
            // statement.
            string DeleteSql(string tableName, string schema)
            {
                return $"DELETE FROM [{schema}].[{tableName}]; \n";
            }

            // All deletes sit in one transaction and run in the listed order.
            return "BEGIN TRANSACTION \n" +
                   DeleteSql("Attachment", "dbo") +
                   DeleteSql("Interest", "dbo") +
                   DeleteSql("BenefitTag", "dbo") +
                   DeleteSql("Benefit", "dbo") +
                   DeleteSql("Tag", "dbo") +
                   DeleteSql("FAQ", "dbo") +
                   DeleteSql("FAQTag", "dbo") +
                   DeleteSql("CarouselEntity", "dbo") +
                   DeleteSql("SecondaryPlan", "dbo") +
                   DeleteSql("PlanTag", "dbo") +
                   DeleteSql("NumberCategoryMapping", "dbo") +
                   DeleteSql("Settings", "dbo") +
                   DeleteSql("Store", "dbo") +
                   DeleteSql("StoreType", "dbo") +
                   DeleteSql("PrimaryPlan", "dbo") +
                   DeleteSql("FreeUnit", "dbo") +
                   DeleteSql("RoamingTariff", "dbo") +
                   DeleteSql("Product", "dbo") +
                   "COMMIT";
        }
    }
}
