/*
 * Exercises the app's local repositories and units of work against the on-device database.
 * Download fills the article, criteria and translation tables the way a finished vehicle download
 * would, and the tests then query parts, groups, basket lines, images, prices, requests and lookup
 * tables. A test calls TestDevice.SignIn where it needs the current user or the language, and
 * TestDevice.Start otherwise. StaticHelper.Demo switches the repositories between real and demo
 * rows, and several tests check that the two modes stay apart.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Core.Model;
using MVINPortableLibrary;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;
using Xunit;

namespace MVIN.Tests
{
    [Collection("Device")]
    public class LibraryDatabaseTests
    {
        /// <summary>
        /// Front holds regions 22 and 4; None is the empty region list used to check that empty
        /// input gives empty results.
        /// </summary>
        private static readonly List<int> Front = new List<int> { 22, 4 };
        private static readonly List<int> None = new List<int>();

        // The backend's A4 (8K2) articles; the headlight has no price.
        private static readonly (int Id, int GenArtNr, int Region, int Group, bool Body, decimal Price, bool Image)[] Articles =
        {
            (300101, 3512, 22, 1, true, 189.90m, true), (300102, 191, 22, 2, false, 0m, true),
            (300103, 3519, 2, 1, true, 420m, false), (300104, 1456, 7, 3, false, 310.50m, false),
            (300105, 82, 4, 4, false, 54.90m, true), (300106, 402, 4, 4, false, 39.90m, false),
            (300107, 3516, 6, 1, true, 365m, false), (300108, 3510, 30, 1, true, 175m, false),
            (300109, 3525, 32, 1, true, 480m, false)
        };

        /// <summary>
        /// Builds an OE number from a fixed prefix and the article number padded to four digits,
        /// e.g. 82 gives "8K00082" and 3512 gives "8K03512".
        /// </summary>
        private static string Oe(int genArtNr) => $"8K0{genArtNr:D4}";

        /// <summary>
        /// Inserts the nine articles, each with one criteria row for criterion 100 whose value
        /// comes from the region: region 30, for example, gets "H". It then adds translations of
        /// that criterion and its values for languages 1, 4 and 25.
        /// </summary>
        private static void Download()
        {
            var criteria = ObjectFactory.VehicleArticleCriteriaRepository;
            var kritNr = ObjectFactory.KritNrTranslationRepository;
            var kritWert = ObjectFactory.KritWertTranslationRepository;
            // Both translation tables are cleared first, so afterwards they hold only the rows
            // inserted below; the article tables are not cleared.
            kritNr.DeleteAll();
            kritWert.DeleteAll();
            // Every region used in Articles must be a key here, or the lookup below throws
            // KeyNotFoundException.
            var positions = new Dictionary<int, string> { [22] = "V", [2] = "L", [7] = "V", [4] = "V", [6] = "V", [30] = "H", [32] = "H" };
            foreach (var a in Articles)
            {
                ObjectFactory.VehicleArticlesRepository.InsertVehicleArticle(new VehicleArticle
                {
                    VehicleArticleId = a.Id, GenArtNr = a.GenArtNr, RegionId = a.Region, ImapGroupId = a.Group, IsBodyPart = a.Body,
                    Price = a.Price, OeNumber = Oe(a.GenArtNr), ImageUrl = a.Image ? $"http://127.0.0.1/{a.Id}.png" : null
                });
                criteria.Insert(new Criteria { VehicleArticleId = a.Id, Type = "A", KritNr = 100, KritWert = positions[a.Region] });
            }
            short[] languages = { 1, 4, 25 };
            var position = new[] { "Einbauseite", "Fitting position", "Strana ugradnje" };
            var values = new Dictionary<string, string[]> { ["V"] = new[] { "vorne", "front", "napred" }, ["H"] = new[] { "hinten", "rear", "nazad" }, ["L"] = new[] { "links", "left", "levo" } };
            // languages, position and each values array are matched by index: index 1 pairs
            // language 4 with "Fitting position" and "front".
            for (var i = 0; i < languages.Length; i++)
            {
                kritNr.Insert(new KritNrTranslation { KritNr = 100, SprachNr = languages[i], Translation = position[i] });
                foreach (var value in values)
                    kritWert.Insert(new KritWertTranslation { KritNr = 100, KritWert = value.Key, SprachNr = languages[i], Translation = value.Value[i] });
            }
        }

        /// <summary>
        /// Sorted, so comparisons do not depend on the order a query returns.
        /// </summary>
        private static int[] GenArtNrs(IEnumerable<Part> parts) => parts.Select(p => p.GenArtNr).OrderBy(n => n).ToArray();

        [Fact]
        public void PartsForRegionsAndGroupsCarryTheirCriteria()
        {
            TestDevice.SignIn();
            Download();
            var uow = ObjectFactory.PartsUow;

            // For regions 22 and 4 in language 4, this returns the four articles of those regions,
            // each with its English name; ordered by id, the test expects bumper, headlight, brake
            // disc, brake pad set.
            var parts = uow.GetPartsForRegions(4, Front, false, false);
            Assert.Equal(new[] { "Front bumper", "Headlight", "Brake disc", "Brake pad set" }, parts.OrderBy(p => p.VehicleArticleId).Select(p => p.Translations));
            var bumper = parts.Single(p => p.GenArtNr == 3512).Criterias.Single();
            // The criteria arrive joined to their language-4 translations.
            Assert.Equal(("V", "Fitting position", "front"), (bumper.KritWert, bumper.KritNrTranslation, bumper.KritWertTranslation));
            // With the fourth argument omitted, only the body part 3512 is returned.
            Assert.Equal(new[] { 3512 }, GenArtNrs(uow.GetPartsForRegions(4, Front, false)));
            // With the fifth argument true, the unpriced headlight 191 sorts last.
            Assert.Equal(191, uow.GetPartsForRegions(4, Front, false, false, true).Last().GenArtNr);

            // The Front articles sit in groups 1, 2 and 4 (twice), and each group comes once with
            // its English name.
            var groups = uow.GetGroupsForRegias("en", Front);
            Assert.Equal(new[] { (1, "Body"), (2, "Lights"), (4, "Brakes") }, groups.Select(g => (g.ImapGroupId, g.Translation)).OrderBy(g => g));
            // GetPartsForGroup takes a position in the groups list, not a group id, so FindIndex
            // turns group 4 into its index.
            var brakes = uow.GetPartsForGroup(groups.FindIndex(g => g.ImapGroupId == 4), 4, Front);
            Assert.Equal(new[] { 82, 402 }, GenArtNrs(brakes));
            Assert.All(brakes, p => Assert.Equal("front", p.Criterias.Single().KritWertTranslation));

            Assert.Empty(uow.GetPartsForRegions(4, None, false, false));
            Assert.Empty(uow.GetGroupsForRegias("en", None));

            // Reads the language-25 name of the position criterion from the single body part in
            // Front.
            string Position() => ObjectFactory.PartsUow.GetPartsForRegions(25, Front, false).Single().Criterias.Single().KritNrTranslation;
            AndroidHost.Click("btnSettings");
            AndroidHost.Click("btnLanguage");
            // Picking list position 2 switches the app to language 25; the translation rows from
            // Download must survive both the switch and the restart.
            AndroidHost.Item("languageslist", 2);
            Assert.Equal("Strana ugradnje", Position());
            TestDevice.Restart();
            Assert.Equal("Strana ugradnje", Position());
        }

        [Fact]
        public void RealPartsAreSearchedAndCountOnlyRealImages()
        {
            TestDevice.Start();
            Download();
            var parts = ObjectFactory.PartRepository;
            var images = ObjectFactory.ArticleImagesRepository;

            // With true, only body parts come back: 3519 from region 2 and 3516 from region 6,
            // while region 7's article 1456 is left out.
            Assert.Equal(new[] { 3516, 3519 }, GenArtNrs(parts.GetParts(4, new List<int> { 2, 7, 6 }, true)));
            // The fourth argument 2 keeps only group 2, which in Front is the headlight 191.
            Assert.Equal(new[] { 191 }, GenArtNrs(parts.GetParts(4, Front, false, 2)));
            // With an empty region list, the search runs over every region, matching "brake"
            // against the names and, in the next line, an OE number.
            Assert.Equal(new[] { 82, 402 }, GenArtNrs(parts.SearchAllParts(4, false, "brake", None)));
            Assert.Equal(new[] { 3512 }, GenArtNrs(parts.SearchAllParts(4, false, Oe(3512), None)));
            Assert.Equal(new[] { 3512 }, GenArtNrs(parts.SearchAllParts(4, true, null, Front)));

            // An image saved while Demo is on must not count in real mode: the pads report no user
            // image and no article image.
            StaticHelper.Demo = true;
            images.SaveUserArticleImage(4, Oe(402), 402, "ZGVtbw==");
            StaticHelper.Demo = false;
            // The real-mode basket quantity of 2 shows up on the part.
            ObjectFactory.BasketRepository.AddToBasket(4, "402", "Brake pad set", Oe(402), 39.90m, 2, false);
            var pads = parts.GetParts(4, Front).Single(p => p.GenArtNr == 402);
            Assert.False(pads.HasUserImage);
            Assert.Equal(2, pads.Quantity);
            Assert.False(parts.CheckArticleHasImage("402", 4, Oe(402)));
            // Article 82 counts as having an image through its download image URL, without any
            // user image.
            Assert.True(parts.CheckArticleHasImage("82", 4, Oe(82)));

            // A real-mode image is then seen by GetParts, by the "pad" search and by
            // CheckArticleHasImage.
            images.SaveUserArticleImage(4, Oe(402), 402, "cmVhbA==");
            Assert.True(parts.GetParts(4, Front).Single(p => p.GenArtNr == 402).HasUserImage);
            Assert.True(parts.SearchAllParts(4, false, "pad", Front).Single().HasUserImage);
            Assert.True(parts.CheckArticleHasImage("402", 4, Oe(402)));
        }

        [Fact]
        public void DemoPartsComeFromTheShippedVehicle()
        {
            // No Download here: in demo mode the parts come from the vehicle data shipped with the
            // app.
            TestDevice.Start();
            StaticHelper.Demo = true;
            var parts = ObjectFactory.PartRepository;
            var basket = ObjectFactory.BasketRepository;
            var prices = ObjectFactory.UserVehicleArticlesRepository;
            var regions = new List<int> { 22, 6, 30 };
            // Two user prices for the same article and region; the test expects the demo bumper to
            // carry the first, 120.5 with OE "8K0807105", not the later 99.
            prices.InsertUserVehicleArticle(new UserVehicleArticle { GenArtNr = 3512, RegionId = 22, OeNumber = "8K0807105", Price = 120.5m });
            prices.InsertUserVehicleArticle(new UserVehicleArticle { GenArtNr = 3512, RegionId = 22, OeNumber = "8K0807105B", Price = 99m });
            // The demo-mode headlight line gives Quantity 2, while the real-mode bumper line with
            // quantity 5 shows as 0 in demo parts.
            basket.AddToBasket(22, "191", "Headlight", "", 0m, 2, true);
            basket.AddToBasket(22, "3512", "Front bumper", "8K0807105", 120.5m, 5, false);
            // The image saved in demo mode for 3510 in region 30 marks the rear bumper as having a
            // user image; the bonnet has no position translation.
            ObjectFactory.ArticleImagesRepository.SaveUserArticleImage(30, "", 3510, "ZGVtbw==");

            var demo = parts.GetDemoParts(4, regions);
            Assert.Equal(new[]
            {
                ("Bonnet", true, null, 0m, 0, false), ("Front bumper", true, "front", 120.5m, 0, false),
                ("Headlight", false, "front", 0m, 2, false), ("Rear bumper", true, "rear", 0m, 0, true)
            }, demo.Select(p => (p.Translations, p.IsBodyPart, p.PositionTranslation, p.Price, p.Quantity, p.HasUserImage)));
            Assert.Equal("8K0807105", demo[1].OeNumber);
            // With true, only the body parts 3510, 3512 and 3516 are kept.
            Assert.Equal(new[] { 3510, 3512, 3516 }, GenArtNrs(parts.GetDemoParts(4, regions, true)));
            Assert.Empty(parts.GetDemoParts(4, None));
            // With Demo on, PartsUow also reads the demo rows, and its ordering flag puts 3512
            // first.
            Assert.Equal(3512, ObjectFactory.PartsUow.GetPartsForRegions(4, regions, true, false, true).First().GenArtNr);

            Assert.Equal(new[] { 3510, 3512 }, GenArtNrs(parts.SearchAllPartsDemo(4, false, "bumper", "901,902")));
            // The comma-separated argument tolerates spaces and an empty trailing entry: " 902, "
            // is read as 902 alone.
            Assert.Equal(new[] { 3510, 3525 }, GenArtNrs(parts.SearchAllPartsDemo(4, true, null, " 902, ")));

            Assert.Equal("Strana ugradnje", ObjectFactory.KritNrTranslationUow.PositionTranslation(25));
        }

        [Fact]
        public void BasketLinesAreKeptPerOeNumberAndMode()
        {
            TestDevice.Start();
            Download();
            var culture = CultureInfo.CurrentCulture;
            // Runs under a comma-decimal culture, so culture-dependent number handling would show
            // up as wrong prices; the finally block restores the previous culture for the other
            // tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var basket = ObjectFactory.BasketRepository;
                // Basket lines are keyed by article, OE number and mode: the same OE in demo mode
                // and a different OE in real mode each make a separate line.
                basket.AddToBasket(22, "3512", "Front bumper", Oe(3512), 189.90m, 1, false);
                basket.AddToBasket(22, "3512", "Front bumper", "8K0807105A", 150m, 1, false);
                basket.AddToBasket(22, "3512", "Front bumper", Oe(3512), 189.90m, 1, true);
                // Changes price and quantity of the 8K0807105A line only.
                basket.BasketUpdateQuantityPrice(22, "3512", "8K0807105A", 140.5m, 3, false);

                // GetBasket(false, 25) returns only real-mode lines, with names in language 25;
                // only the line whose OE matches a downloaded article with an image URL gets an
                // ImageLink.
                var lines = basket.GetBasket(false, 25).OrderBy(b => b.Price).ToList();
                Assert.Equal(new[] { ("8K0807105A", 140.5m, 3, false), (Oe(3512), 189.90m, 1, true) },
                    lines.Select(b => (b.OENumber, b.Price, b.Quantity, b.ImageLink != null)));
                Assert.All(lines, b => Assert.Equal("Prednji branik", b.GenArtName));

                // Changing the OE number of the demo line leaves its price of 189.90 and its
                // quantity of 1 in place, even though the call passes zeros.
                basket.BasketUpdateOENumber(22, "3512", "8K0807105B", 0m, 0, true);
                var demo = basket.GetBasket(true, 4).Single();
                Assert.Equal(("8K0807105B", 189.90m, 1, "Front bumper"), (demo.OENumber, demo.Price, demo.Quantity, demo.GenArtName));

                // Removing by OE leaves the other real line, and EmptyBasket(false) clears only
                // real-mode lines, so the demo line survives.
                basket.RemoveFromBasket(22, "3512", "8K0807105A", false);
                Assert.Equal(Oe(3512), basket.GetBasket(false, 4).Single().OENumber);
                basket.EmptyBasket(false);
                Assert.Empty(basket.GetBasket(false, 4));
                Assert.Single(basket.GetBasket(true, 4));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ArticleImagesAreKeptPerMode()
        {
            TestDevice.Start();
            var images = ObjectFactory.ArticleImagesRepository;
            images.SaveUserArticleImage(22, Oe(3512), 3512, "cmVhbA==");
            StaticHelper.Demo = true;
            // Same region, OE and article as the real image, but saved in demo mode, so it is a
            // second row.
            images.SaveUserArticleImage(22, Oe(3512), 3512, "ZGVtbw==");
            // A delete made in demo mode does not touch the real image, and the demo image is
            // still returned.
            images.DeleteUserArticleImage(22, 3512, "cmVhbA==");
            Assert.Equal("ZGVtbw==", images.GetUserArticleImage(22, Oe(3512), 3512));

            StaticHelper.Demo = false;
            Assert.Equal("cmVhbA==", images.GetUserArticleImages(22, 3512).Single().ImageBase64);
            // A lookup with an OE that has no image returns an empty string, not null.
            Assert.Equal("", images.GetUserArticleImage(22, "8K0807105", 3512));
            // Copying all rows out, clearing the table and inserting them back keeps the IsDemo
            // flags "0" and "1"; a real-mode delete then removes only the real row.
            var all = images.GetAll();
            images.DeleteAll();
            all.ForEach(images.Insert);
            Assert.Equal(new[] { "0", "1" }, images.GetAll().Select(i => i.IsDemo).OrderBy(d => d));
            images.DeleteUserArticleImage(22, 3512, "cmVhbA==");
            Assert.Equal("1", images.GetAll().Single().IsDemo);
        }

        [Fact]
        public void UserPricesAreStoredUpdatedAndRestored()
        {
            TestDevice.Start();
            var prices = ObjectFactory.UserVehicleArticlesRepository;
            prices.InsertUserVehicleArticle(new UserVehicleArticle { GenArtNr = 3512, RegionId = 22, OeNumber = "8K0807105", Price = 120.5m, Supplier = "Bosch", Manufacturer = "AUDI" });
            prices.InsertUserVehicleArticle(new UserVehicleArticle { GenArtNr = 82, RegionId = 4, OeNumber = "8K0615301", Price = 40m });
            // GetLastArticle returns the most recent insert as a one-element sequence.
            var last = prices.GetLastArticle().Single();
            Assert.Equal((82, "8K0615301", 40m), (last.GenArtNr, last.OeNumber, last.Price));

            var bumper = prices.GetArticlesForGenArtNr(3512, 22).Single();
            bumper.Price = 99.9m;
            bumper.Supplier = "Hella";
            prices.UpdateVehicleArticle(bumper);
            // The update is visible when the row is read back by its UserPriceId.
            var updated = prices.GetUserArticle(bumper.UserPriceId);
            Assert.Equal((99.9m, "Hella"), (updated.Price, updated.Supplier));

            prices.DeleteUserPrice(last.UserPriceId);
            var kept = prices.GetAllUserArticles();
            Assert.Equal(bumper.UserPriceId, kept.Single().UserPriceId);
            // Restore puts the kept rows back with their original ids; restoring them again while
            // they are present throws.
            prices.DeleteAllUserVehicleArticles();
            prices.Restore(kept);
            Assert.Equal(99.9m, prices.GetUserArticle(bumper.UserPriceId).Price);
            Assert.ThrowsAny<Exception>(() => prices.Restore(kept));
        }

        [Fact]
        public void ErrorReportsAreKeptLocally()
        {
            TestDevice.Start();
            var reports = ObjectFactory.ErrorReportsRepository;
            reports.ReportError(new ErrorReport { VehicleArticleId = 300101, Message = "Wrong price", GenArtNr = 3512, RegiaId = 22, Price = 189.90m, OeNumber = Oe(3512), WrongPrice = true, WrongImage = true });
            var r = reports.GetAll().Single();
            Assert.Equal((300101, "Wrong price", 3512, 22, 189.90m, Oe(3512)), (r.VehicleArticleId, r.Message, r.GenArtNr, r.RegiaId, r.Price, r.OeNumber));
            // Flags that were not set read back as false.
            Assert.Equal((false, false, false, true, true), (r.WrongOe, r.WrongGenArt, r.WrongPosition, r.WrongPrice, r.WrongImage));
        }

        [Fact]
        public void RegistrationImagesAreKeptLocally()
        {
            TestDevice.Start();
            var registrations = ObjectFactory.VehicleRegistrationsRepository;
            registrations.Insert(new VehicleRegistration { UserId = "u1", VehicleRegistrationImage = "aW1hZ2Ux", SortNr = 1 });
            registrations.Insert(new VehicleRegistration { UserId = "u1", VehicleRegistrationImage = "aW1hZ2Uy", SortNr = 2 });
            // Delete(1) removes the first image, leaving the row with SortNr 2.
            registrations.Delete(1);
            Assert.Equal(new[] { ("aW1hZ2Uy", 2) }, registrations.GetVehicleRegistrations().Select(p => (p.VehicleRegistrationImage, p.SortNr)));
        }

        [Fact]
        public void RequestsAreStoredWithTheirStatuses()
        {
            TestDevice.Start();
            var requests = ObjectFactory.UserRequestsRepository;
            Assert.False(requests.HasUnprocessedRequest());
            // InsertedCallBack takes the new id as the string a backend callback delivers; a
            // request stored this way counts as unprocessed until its status is updated to 2.
            Assert.True(requests.InsertedCallBack("1001"));
            requests.Insert(new UserRequest { RequestId = 1002, StatusId = 2 });
            Assert.True(requests.HasUnprocessedRequest());
            requests.Update(new UserRequest { RequestId = 1001, StatusId = 2 });
            Assert.False(requests.HasUnprocessedRequest());
            Assert.Equal(new[] { (1001, 2), (1002, 2) }, requests.GetAll().Select(p => (p.RequestId, p.StatusId)).OrderBy(p => p));
        }

        [Fact]
        public void CurrenciesAndTheUsersCurrency()
        {
            TestDevice.Start();
            Assert.Equal(new[] { "Euro (EUR)", "Serbian dinar (RSD)", "Swiss franc (CHF)", "US dollar (USD)" },
                ObjectFactory.CurrencyRepository.GetCurrencies().Select(c => c.CurrencyNameCode));
            var users = ObjectFactory.UserRepository;
            users.InsertUser(new User { UserGuid = "u1", CurrentCurrency = "EUR" });
            // UpdateCurrentCurrency takes no user id; it changes the single stored user.
            users.UpdateCurrentCurrency("RSD");
            Assert.Equal("RSD", users.GetUser().CurrentCurrency);
        }

        [Fact]
        public void OfflineVehicleListsFollowYearAndFuel()
        {
            TestDevice.Start();
            var lists = ObjectFactory.VehicleSelectionRepository;
            // Year 2008 with the value 2 offers two manufacturers, and 2016 with 1 offers none.
            Assert.Equal(new[] { "AUDI", "VW" }, lists.ListOfManufacturer(2008, 2).Select(v => v.Manufacturer.Name));
            Assert.Empty(lists.ListOfManufacturer(2016, 1));

            // Model years are yyyymm numbers.
            Assert.Equal(new[] { "GOLF VI (5K1) 200810-201311", "PASSAT B7 (362) 201008-201412" },
                lists.ListOfModels(2012, 2, "VW").Select(v => $"{v.Model.Name} {v.Model.FromYear}-{v.Model.ToYear}"));

            // The single engine carries its manufacturer and model ids (5 and 3001) together with
            // its own data.
            var engine = lists.ListOfMotors(2010, 2, "AUDI", "A4 (8K2)").Single();
            Assert.Equal((30011, "2.0 TDI", 1968, 105, 5, 3001), (engine.VehicleTypeId, engine.VehicleTypeName, engine.CubicCapacity,
                engine.Kilowatts, engine.Manufacturer.VehicleManufacturerId, engine.Model.VehicleModelId));
        }

        [Fact]
        public void LookupsAndVersionMatchTheContract()
        {
            TestDevice.Start();
            var names = ObjectFactory.GenericArticlesNameRepository;
            Assert.Equal("Prednji branik", names.GetName(3512, 25));
            // A name missing for language 7 comes back as "[?]", not empty.
            Assert.Equal("[?]", names.GetName(3512, 7));
            var german = names.GetAllNames(1);
            Assert.Equal(9, german.Count);
            Assert.Equal("Bremsscheibe", german.Single(n => n.GenArtNr == 82).Name);

            // The five body-part pairs match the Body entries of Articles.
            Assert.Equal(new[] { (2, 3519), (6, 3516), (22, 3512), (30, 3510), (32, 3525) },
                ObjectFactory.BodyPartsRepository.GetAllBodyParts().Select(p => (p.RegionId, p.GenArtNr)).OrderBy(p => p));
            Assert.Equal(new[] { "grpKaroserija", "grpSvetla", "grpStakla", "grpKocnice" },
                ObjectFactory.ImapGroupsRepository.GetAllGroups().OrderBy(g => g.ImapGroupId).Select(g => g.TranslationId));
            Assert.Equal(new[] { 2, 4, 6, 7, 22, 30, 32 }, ObjectFactory.ImapRegionsRepository.GetAllRegions().Select(r => r.ImapRegionId).OrderBy(r => r));
            Assert.Equal(new[] { 82, 402 }, ObjectFactory.GenArtNrForRegionsRepository.GetGenArtNrForRegions()
                .Where(p => p.ImapRegionId == 4).Select(p => p.GenArtNr).OrderBy(n => n));

            var spinners = ObjectFactory.SpinnerRepository;
            Assert.Equal("karoserijakupe", spinners.GetChassis().Single(c => c.ChassisId == 4).TranslationId);
            Assert.Equal(new[] { "rdbbenzin", "rdbdizel" }, spinners.GetFuelTypes().Select(c => c.TranslationId));
            Assert.Equal(new[] { 1, 2, 3 }, spinners.GetDriveTypes().Select(c => c.TypeId));

            var languages = ObjectFactory.LanguageRepository;
            Assert.Equal(new[] { (1, "Deutsch", "de"), (4, "English", "en"), (25, "Srpski", "sr") }, languages.GetLanguages().Select(l => (l.LanguageId, l.Name, l.LanguageIso)));
            Assert.Equal("sr", languages.GetLanguageIsoCode(25));
            // An unknown language id gives an empty ISO code.
            Assert.Equal("", languages.GetLanguageIsoCode(99));

            // The database version must match the 184 that AppScreenTests checks after sign-in and
            // after an upgrade.
            Assert.Equal(184, ObjectFactory.DatabaseVersionRepository.GetUserDatabaseVersion());
        }
    }
}
