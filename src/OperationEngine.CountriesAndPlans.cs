/*
 * Supplies the seed data this partial engine class hands out for countries, primary plans and
 * number categories. Countries come from a hard-coded list. Plans and categories are produced with
 * Bogus Faker, whose rules fill each property with random Lorem text or random numbers. Both Faker
 * builders pair a local key array with IndexFaker, the zero-based count of objects that Faker
 * instance has produced so far, and generate exactly as many objects as the array holds, so each
 * key appears once and in array order. Fields ending in EN use the "en" Lorem locale, and fields
 * ending in AR use the _locale field.
 */
using Bogus;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
        /// <summary>
        /// Returns the fixed country list in display order, each entry carrying an Arabic and an
        /// English name. No ids are set here, so any keys must come from the database on insert.
        /// </summary>
        IEnumerable<Country> GetCountries()
        {
            // A new list and new Country objects are built on every call, so a caller that edits
            // or attaches these entities does not change what the next call returns. A caller
            // iterating the result sees the entries in the order written here.
            return new List<Country>()
            {
                new Country() { NameAR = "االمملكة لعربية السعودية", NameEN = "Saudi Arabia"},
                new Country() { NameAR = "الإمارات العربية المتحدة", NameEN = "United Arab Emirates"},
                new Country() { NameAR = "الاردن", NameEN = "Jordan"},
                new Country() { NameAR = "البحرين", NameEN = "Bahrain"},
                new Country() { NameAR = "سوريا", NameEN = "Syria"},
                new Country() { NameAR = "العراق", NameEN = "Iraq"},
                new Country() { NameAR = "عمان", NameEN = "Oman"},
                new Country() { NameAR = "فلسطين", NameEN = "Palestine"},
                new Country() { NameAR = "مصر", NameEN = "Egypt"},
                new Country() { NameAR = "قطر", NameEN = "Qatar"},
                new Country() { NameAR = "الكويت", NameEN = "Kuwait"},
                new Country() { NameAR = "لبنان", NameEN = "Lebanon"},
                new Country() { NameAR = "اليمن", NameEN = "Yemen"},
                new Country() { NameAR = "تونس", NameEN = "Tunisia"},
                new Country() { NameAR = "الجزائر", NameEN = "Algeria"},
                new Country() { NameAR = "جيبوتى", NameEN = "Djibouti"},
                new Country() { NameAR = "السودان", NameEN = "Sudan"},
                new Country() { NameAR = "الصومال", NameEN = "Somalia"},
                new Country() { NameAR = "ليبيا", NameEN = "Libya"},
                new Country() { NameAR = "المغرب", NameEN = "Morocco"},
                new Country() { NameAR = "موريتانيا", NameEN = "Mauritania"},
                new Country() { NameAR = "افغانستان", NameEN = "Afghanistan"},
                new Country() { NameAR = "اندونيسيا", NameEN = "Indonesia"},
                new Country() { NameAR = "ايران", NameEN = "Iran"},
                new Country() { NameAR = "باكستان", NameEN = "Pakistan"},
                new Country() { NameAR = "بنجلاديش", NameEN = "Bangladesh"},
                new Country() { NameAR = "جمهورية ميانمار", NameEN = "Myanmar"},
                new Country() { NameAR = "تايلند", NameEN = "Thailand"},
                new Country() { NameAR = "تركيا", NameEN = "Turkey"},
                new Country() { NameAR = "المالديف", NameEN = "Maldives"},
                new Country() { NameAR = "روسيا الاتحادية", NameEN = "Russia"},
                new Country() { NameAR = "سنغافورة", NameEN = "Singapore"},
                new Country() { NameAR = "سريلانكا", NameEN = "Sri Lanka"},
                new Country() { NameAR = "الفلبين", NameEN = "Philippines"},
                new Country() { NameAR = "فيتنام", NameEN = "Vietnam"},
                new Country() { NameAR = "كمبوديا", NameEN = "Cambodia"},
                new Country() { NameAR = "كوريا الجنوبية", NameEN = "South Korea"},
                new Country() { NameAR = "ماليزيا", NameEN = "Malaysia"},
                new Country() { NameAR = "نيبال", NameEN = "Nepal"},
                new Country() { NameAR = "الهند", NameEN = "India"},
                new Country() { NameAR = "هونج كونج", NameEN = "HONG KONG"},
                new Country() { NameAR = "اليابان", NameEN = "Japan"},
                new Country() { NameAR = "الصين الشعبية", NameEN = "China"},
                new Country() { NameAR = "قبرص", NameEN = "Cyprus"},
                new Country() { NameAR = "كوريا الشمالية", NameEN = "North Korea"},
                new Country() { NameAR = "تركستان", NameEN = "Turkistan"},
                new Country() { NameAR = "كازاخستان", NameEN = "Kazakhstan"},
                new Country() { NameAR = "أوزباكستان", NameEN = "Uzbekistan"},
                new Country() { NameAR = "تركمانستان", NameEN = "Turkmenistan"},
                new Country() { NameAR = "طاجكستان", NameEN = "Tajikistan"},
                new Country() { NameAR = "قرغيزستان", NameEN = "Kyrgyz"},
                new Country() { NameAR = "اذربيجان", NameEN = "Azerbaijan"},
                new Country() { NameAR = "داغستان", NameEN = "Dagestan"},
                new Country() { NameAR = "انقوش", NameEN = "Anquosh"},
                new Country() { NameAR = "تتارستان", NameEN = "Tatarstan"},
                new Country() { NameAR = "تيمور الشرقية", NameEN = "East Timor"},
                new Country() { NameAR = "اثيوبيا", NameEN = "Ethiopia"},
                new Country() { NameAR = "اوغندة", NameEN = "Uganda"},
                new Country() { NameAR = "بوتسوانا", NameEN = "Botswana"},
                new Country() { NameAR = "بورندي", NameEN = "Burundi"},
                new Country() { NameAR = "تشاد", NameEN = "Chad"},
                new Country() { NameAR = "تنزانيا", NameEN = "Tanzania"},
                new Country() { NameAR = "توجو", NameEN = "Togo"},
                new Country() { NameAR = "جابون", NameEN = "Gabon"},
                new Country() { NameAR = "غامبيا", NameEN = "Gambia"},
                new Country() { NameAR = "جزر القمر", NameEN = "Comoros"},
                new Country() { NameAR = "جنوب  افريقيا", NameEN = "South Africa"},
                new Country() { NameAR = "ناميبيا", NameEN = "Namibia"},
                new Country() { NameAR = "بنين", NameEN = "Benin"},
                new Country() { NameAR = "رواندا", NameEN = "Rwanda"},
                new Country() { NameAR = "زمبابوي", NameEN = "Zimbabwe"},
                new Country() { NameAR = "زائير", NameEN = "Zaire"},
                new Country() { NameAR = "زامبيا", NameEN = "Zambia"},
                new Country() { NameAR = "ساحل العاج", NameEN = "Ivory Coast"},
                new Country() { NameAR = "السنغال", NameEN = "Senegal"},
                new Country() { NameAR = "سيراليون", NameEN = "Sierra Leone"},
                new Country() { NameAR = "غانا", NameEN = "Ghana"},
                new Country() { NameAR = "غينيا", NameEN = "Guinea"},
                new Country() { NameAR = "غينيابيساو", NameEN = "Guinea Bissau"},
                new Country() { NameAR = "بوركينافاسو", NameEN = "Burkina Faso"},
                new Country() { NameAR = "الكاميرون", NameEN = "Cameroon"},
                new Country() { NameAR = "الكونغو", NameEN = "Congo"},
                new Country() { NameAR = "كينيا", NameEN = "Kenya"},
                new Country() { NameAR = "ليسوتو", NameEN = "Lesotho"},
                new Country() { NameAR = "ليبيريا", NameEN = "Liberia"},
                new Country() { NameAR = "مالي", NameEN = "Mali"},
                new Country() { NameAR = "ملاوي", NameEN = "Malawi"},
                new Country() { NameAR = "موريشيوس", NameEN = "Mauritius"},
                new Country() { NameAR = "موزمبيق", NameEN = "Mozambique"},
                new Country() { NameAR = "نيجيريا", NameEN = "Nigeria"},
                new Country() { NameAR = "النيجر", NameEN = "Niger"},
                new Country() { NameAR = "افريقيا الوسطى", NameEN = "Central Africa"},
                new Country() { NameAR = "انجولا", NameEN = "Angola"},
                new Country() { NameAR = "الراس  الاخضر", NameEN = "Cape Verde"},
                new Country() { NameAR = "غينيا الاستوائية", NameEN = "Equatorial Guinea"},
                new Country() { NameAR = "جزر سيشل", NameEN = "Seychelles Islands"},
                new Country() { NameAR = "سوزيلاند", NameEN = "Swaziland"},
                new Country() { NameAR = "بوفثاتسوانا", NameEN = "Bovthatswana"},
                new Country() { NameAR = "رينيون", NameEN = "Reunion"},
                new Country() { NameAR = "ترانسكي", NameEN = "Transkei"},
                new Country() { NameAR = "فيندا", NameEN = "Venda"},
                new Country() { NameAR = "ارتيريا", NameEN = "Eritrea"},
                new Country() { NameAR = "دول افريقية اخري", NameEN = "Other African States"},
                new Country() { NameAR = "سانت هيلانة", NameEN = "Saint Helena"},
                new Country() { NameAR = "جزيرةمايوت", NameEN = "Comorian island"},
                new Country() { NameAR = "جمهورية جنوب السودان", NameEN = "South Sudan Republic"},
                new Country() { NameAR = "اسبانيا", NameEN = "Spain"},
                new Country() { NameAR = "البانيا", NameEN = "Albania"},
                new Country() { NameAR = "المانيا", NameEN = "Germany"},
                new Country() { NameAR = "ايرلندا", NameEN = "Ireland"},
                new Country() { NameAR = "ايطاليا", NameEN = "Italy"},
                new Country() { NameAR = "المملكة المتحدة", NameEN = "United Kingdom"},
                new Country() { NameAR = "البرتغال", NameEN = "Portugal"},
                new Country() { NameAR = "بلغاريا", NameEN = "Bulgaria"},
                new Country() { NameAR = "بلجيكا", NameEN = "Belgium"},
                new Country() { NameAR = "بولندا", NameEN = "Poland"},
                new Country() { NameAR = "الدانمارك", NameEN = "Denmark"},
                new Country() { NameAR = "رومانيا", NameEN = "Romania"},
                new Country() { NameAR = "السويد", NameEN = "Sweden"},
                new Country() { NameAR = "سويسرا", NameEN = "Switzerland"},
                new Country() { NameAR = "فرنسا", NameEN = "France"},
                new Country() { NameAR = "فنلندا", NameEN = "Finland"},
                new Country() { NameAR = "صربيا", NameEN = "Serbia"},
                new Country() { NameAR = "هولندا", NameEN = "Netherlands"},
                new Country() { NameAR = "يوغسلافيا", NameEN = "Yugoslavia"},
                new Country() { NameAR = "اليونان", NameEN = "Greece"},
                new Country() { NameAR = "اندورا", NameEN = "Andorra"},
                new Country() { NameAR = "النمسا", NameEN = "Austria"},
                new Country() { NameAR = "الجبل الا سود", NameEN = "Montenegro"},
                new Country() { NameAR = "هنغاريا", NameEN = "Hungary"},
                new Country() { NameAR = "ايسلندا", NameEN = "Iceland"},
                new Country() { NameAR = "ليختنشتين", NameEN = "Liechtenstein"},
                new Country() { NameAR = "لوكسمبورغ", NameEN = "Luxembourg"},
                new Country() { NameAR = "مالطا", NameEN = "Malta"},
                new Country() { NameAR = "النرويج", NameEN = "Norway"}
            };
        }

        /// <summary>
        /// Builds one PrimaryPlan per offering id in the array below. Prices, costs and all display
        /// and description text are drawn at random on every call. OfferingId, OfferingCode,
        /// OfferingStatus and PaymentType are the only values that come out the same on every run;
        /// ExpirationDate follows the clock at the moment the method runs.
        /// </summary>
        IEnumerable<PrimaryPlan> GeneratePrimaryPlans()
        {
            // The ids set both how many plans are made and their order. Generate(names.Length)
            // asks for exactly one plan per id, and the OfferingId rule reads names[f.IndexFaker],
            // so the first plan gets index 0 and "2000002", and the third gets index 2 and
            // "2000003". Adding an id here is enough to add a plan. Asking Generate for more
            // objects than this array holds would index past its end and throw.
            var names = new string[] { "2000002", "2000004", "2000003" };

            // Bogus runs rules in the order they are registered, and the two-argument rules depend
            // on that order. The OfferingCode rule reads p.OfferingId, which was set just before
            // it, so "2000002" becomes "C_2000002". MonthlyValidity reads p.ExpirationDate, which
            // was set to one year from an earlier clock reading. Its own DateTime.Now is slightly
            // later, so the span is just under 365 or 366 days, and 365 / 31 ≈ 11.77 truncates to
            // 11. Price is a whole number from 10 to 100 and MonthlyCost one from 1 to 10, with
            // both ends included.
            return new Faker<PrimaryPlan>()
                .RuleFor(x => x.OfferingId, f => names[f.IndexFaker])
                .RuleFor(x => x.OfferingCode, (f, p) => "C_" + p.OfferingId)
                .RuleFor(x => x.OfferingShortName, f => new Bogus.DataSets.Lorem("en").Word())
                .RuleFor(x => x.OfferingStatus, f => OfferingStatus.Imported)
                .RuleFor(x => x.Price, f => f.Random.Number(10, 100))
                .RuleFor(x => x.MonthlyCost, f => f.Random.Number(1, 10))
                .RuleFor(x => x.PaymentType, f => PaymentType.MonthlyPayment)
                .RuleFor(x => x.ExpirationDate, f => DateTime.Now.AddYears(1))
                .RuleFor(x => x.DisplayNameEN, f => new Bogus.DataSets.Lorem("en").Word())
                .RuleFor(x => x.DisplayNameAR, f => new Bogus.DataSets.Lorem(_locale).Word())
                .RuleFor(x => x.DataAllEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.DataSocialEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.VoiceOnNetEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.VoiceOffNetEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.SMSAmountEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.GigaCoinsEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.DisplayNameAR, f => new Bogus.DataSets.Lorem(_locale).Word())
                .RuleFor(x => x.DataAllAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.DataSocialAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.VoiceOnNetAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.VoiceOffNetAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.SMSAmountAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.GigaCoinsAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.VoiceInternationalEN, f => new Bogus.DataSets.Lorem("en").Sentence(3))
                .RuleFor(x => x.VoiceInternationalAR, f => new Bogus.DataSets.Lorem(_locale).Sentence(3))
                .RuleFor(x => x.MonthlyValidity, (f, p) => (int)(p.ExpirationDate.Subtract(DateTime.Now).TotalDays / 31))
                .RuleFor(x => x.Comment1EN, f => new Bogus.DataSets.Lorem("en").Sentence(8))
                .RuleFor(x => x.Comment1AR, f => new Bogus.DataSets.Lorem(_locale).Sentence(8))
                .RuleFor(x => x.Comment2EN, f => new Bogus.DataSets.Lorem("en").Sentence(8))
                .RuleFor(x => x.Comment2AR, f => new Bogus.DataSets.Lorem(_locale).Sentence(8))
                .Generate(names.Length);
        }

        /// <summary>
        /// Builds one active NumberCategoryMapping per tier listed below. Each mapping gets a
        /// random decimal Price between 15 and 100 and random one-word display names, one in
        /// English and one in the _locale language. Category and IsActive are the only values that
        /// come out the same on every call.
        /// </summary>
        IEnumerable<NumberCategoryMapping> GenerateNumberCategories()
        {
            // The order of tiers here is the order of the generated mappings, and the array length
            // is the number generated. The Category rule reads catEnum[f.IndexFaker], so the first
            // mapping is Diamond and the fourth is Gold. Adding a tier to this array is enough to
            // add a mapping.
            var catEnum = new NumberTiers[]
            {
                    NumberTiers.Diamond,
                    NumberTiers.Pearl,
                    NumberTiers.Silver,
                    NumberTiers.Gold
            };
            // IndexFaker counts only the objects made by this Faker instance, and a new instance
            // is built on every call, so each call starts again at index 0 and Diamond. The same
            // holds for the plan builder above, which always starts at the first offering id.
            return new Faker<NumberCategoryMapping>()
                .RuleFor(x => x.Category, f => catEnum[f.IndexFaker])
                .RuleFor(x => x.DisplayNameAR, f => new Bogus.DataSets.Lorem(_locale).Word())
                .RuleFor(x => x.DisplayNameEN, f => new Bogus.DataSets.Lorem("en").Word())
                .RuleFor(x => x.Price, f => f.Random.Decimal(15, 100))
                .RuleFor(x => x.IsActive, f => true)
                .Generate(catEnum.Length);
        }
    }
}
