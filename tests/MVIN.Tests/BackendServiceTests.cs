/*
 * Calls the portable library's service objects against the test backend and checks their results
 * in two ways: the values handed to their callbacks, and the records in TestBackend.Store.
 * TestBackend.Call turns a callback-style call into a returned value, which the test then asserts
 * on. Calls that return nothing, such as updating users, prices, orders and error reports, are
 * checked by polling Store with WaitFor. Every test uses fresh GUID user ids, so tests share one
 * store without reading each other's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Helpers;
using Core.Model;
using MVINPortableLibrary;
using MVINPortableLibrary.Model;
using Xunit;
using static MVIN.Tests.TestBackend;

namespace MVIN.Tests
{
    public class BackendServiceTests
    {
        /// <summary>
        /// A new GUID string per call isolates each test's store rows; a never-used id also has no
        /// requests at all.
        /// </summary>
        private static string NewUser() => Guid.NewGuid().ToString();

        [Fact]
        public void VehicleListsAreFiltered()
        {
            var service = ObjectFactory.VehicleSelectionService;
            // With the filter values (-1, 2), 2012 yields three manufacturers; changing the middle
            // value to 3 leaves none in 2009 and only manufacturer 121 in 2010.
            var makers = Call<List<VehicleManufacturer>>(cb => service.LoadManufacturers(2012, -1, 2, cb));
            Assert.Equal(new[] { "AUDI", "OPEL", "VW" }, makers.Select(p => p.Name));
            Assert.Empty(Call<List<VehicleManufacturer>>(cb => service.LoadManufacturers(2009, 3, 2, cb)));
            Assert.Equal(121, Call<List<VehicleManufacturer>>(cb => service.LoadManufacturers(2010, 3, 2, cb)).Single().VehicleManufacturerId);

            // FromYear is a yyyymm number, e.g. 201008 for August 2010, which
            // StringHelper.FormatYear turns into "2010.08".
            var models = Call<List<VehicleModel>>(cb => service.LoadModels(121, 2012, -1, 2, 1, cb));
            Assert.Equal(new[] { "GOLF VI (5K1)", "PASSAT B7 (362) Variant" }, models.Select(p => p.Name));
            Assert.Equal(201008, models[1].FromYear);
            // With the other filter values (3, 4), the same model is named as the estate variant
            // instead.
            Assert.Equal("PASSAT B7 (362) Estate", Call<List<VehicleModel>>(cb => service.LoadModels(121, 2012, 3, 2, 4, cb)).Single().Name);

            var engine = Call<List<Vehicle>>(cb => service.LoadVehicles(3101, 1, 2012, 4, cb)).Single();
            // Fuel comes back as the string "1", and the engine data includes capacity, kilowatts
            // and horsepower.
            Assert.Equal((31012, "1.4 TSI", "1", 1390, 90, 122), (engine.VehicleTypeId, engine.VehicleTypeName, engine.Fuel, engine.CubicCapacity, engine.Kilowatts, engine.HorsePower));
            // The same model and fuel in 2015 has no engine.
            Assert.Empty(Call<List<Vehicle>>(cb => service.LoadVehicles(3101, 1, 2015, 4, cb)));
        }

        [Fact]
        public void RequestsGetIdsAndStatuses()
        {
            // Store is read and discarded, so its getter runs before the first request is made.
            _ = Store;
            var user = NewUser();
            var service = ObjectFactory.RequestService;
            // Builds a manual request for this test's user, always with fuel "Diesel".
            string Manual(string maker, string model, string year) => Call<string>(cb => service.IdentifyVehicleManuallyRequest(
                new ManualRequest { VehicleManufacturer = maker, VehicleModel = model, VehicleConstructionYear = year, FuelType = "Diesel", UserId = user }, cb));
            // Each call returns the new request id as a string, which is converted to int for the
            // checks below.
            var ids = new[]
            {
                Manual("vw", "Golf", "2011"),
                Manual("Lada", "Niva", "1990"),
                Call<string>(cb => service.IdentifyVinRequest("WVWZZZ1KZBW000001", user, cb)),
                Call<string>(cb => service.IdentifyTecDocRequest(31011, user, "Hatchback", "5", cb)),
                Call<string>(cb => service.IdentifyTecDocRequest(99999, user, "Sedan", "4", cb))
            }.Select(id => Convert.ToInt32(id)).ToList();

            // Ids start at 1001.
            Assert.All(ids, id => Assert.True(id >= 1001));
            var requests = ObjectFactory.UserServices.GetAllRequests(user);
            // GetAllRequests returns only this user's requests, in ascending id order.
            Assert.Equal(ids.OrderBy(id => id), requests.Select(p => p.RequestId));
            // Statuses follow the order of the calls: the first manual request (lowercase
            // manufacturer) and the engine-31011 request get status 2; the other manual request,
            // the VIN request and the unknown engine 99999 get status 1.
            Assert.Equal(new[] { 2, 1, 1, 2, 1 }, ids.Select(id => requests.Single(p => p.RequestId == id).StatusId));
            Assert.Empty(ObjectFactory.UserServices.GetAllRequests(NewUser()));
        }

        [Fact]
        public void RequestDataIsServedForIdentifiedRequests()
        {
            var user = NewUser();
            var identified = Call<string>(cb => ObjectFactory.RequestService.IdentifyTecDocRequest(30011, user, "Sedan", "4", cb));
            var waiting = Call<string>(cb => ObjectFactory.RequestService.IdentifyVinRequest("WAUZZZ8K0000001", user, cb));
            // Fetches the full data of a request for a given user through a GET query with the
            // request id and the user id.
            RequestModel Get(string id, string userId) => new MvinConnectClient().GetMvinResult<RequestModel>(
                $"/Api/Imap/GetRequestData?identificationRequestId={id}&userId={userId}", RequestType.GetType);

            var data = Get(identified, user);
            // One image is returned per group and position pair: group 30011 at position -1 and
            // group 30012 at position -2, each a non-empty base64 image.
            Assert.Equal(new[] { (30011, -1), (30012, -2) }, data.VehicleImages.Select(p => (p.ImapVehicleGroupId, p.ImapPositionId)));
            Assert.All(data.VehicleImages, p => Assert.NotEmpty(Convert.FromBase64String(p.Image)));
            // Image areas keep the backend's region order, which is not sorted.
            Assert.Equal(new[] { 22, 2, 7, 4, 6 }, data.ImapVehicleImageAreases.Where(p => p.ImapPositionId == -1 && p.ImapVehicleGroupId == 30011).Select(p => p.ImapRegionId));
            Assert.Equal(new[] { 30, 32 }, data.ImapVehicleImageAreases.Where(p => p.ImapPositionId == -2 && p.ImapVehicleGroupId == 30012).Select(p => p.ImapRegionId));
            var articles = data.VehicleArticleModel.Articles;
            // Articles can repeat, so distinct ids are counted: nine.
            Assert.Equal(9, articles.Select(p => p.VehicleArticleId).Distinct().Count());
            Assert.Contains(articles, p => p.GenArtNr == 3512 && p.RegionId == 22 && p.IsBodyPart && p.ImapGroupId == 1 && p.ImageUrl != null);
            // The criteria value of article 3525 is "H", whose German translation comes back among
            // the value translations for language 1.
            Assert.Equal("H", data.VehicleArticleModel.Criterias.Single(c => c.VehicleArticleId == articles.Single(p => p.GenArtNr == 3525).VehicleArticleId).KritWert);
            Assert.Equal("Strana ugradnje", data.VehicleArticleModel.KritNrTranslations.Single(p => p.SprachNr == 25).Translation);
            Assert.Equal("hinten", data.VehicleArticleModel.KritWertTranslations.Single(p => p.KritWert == "H" && p.SprachNr == 1).Translation);
            // Data is refused both for a request that is still at status 1 and for a user who does
            // not own the request.
            Assert.ThrowsAny<Exception>(() => Get(waiting, user));
            Assert.ThrowsAny<Exception>(() => Get(identified, NewUser()));
        }

        [Fact]
        public void UsersAreInsertedAndUpdated()
        {
            var store = Store;
            var user = new User { UserGuid = NewUser(), Email = "ana@example.com", DeviceId = "dev-1" };
            // InsertUser reports the user's guid back through the callback, and the device id is
            // stored.
            Assert.Equal(user.UserGuid, Call<string>(cb => ObjectFactory.UserServices.InsertUser(user, cb)));
            Assert.Equal("dev-1", store.Users[user.UserGuid].DeviceId);
            user.FirstName = "Ana";
            user.CurrentCurrency = "EUR";
            ObjectFactory.UserServices.UpdateUser(user);
            // UpdateUser sends without a callback; the user's CurrentCurrency arrives in the
            // store's Currency field.
            WaitFor(() => store.Users[user.UserGuid].FirstName == "Ana" && store.Users[user.UserGuid].Currency == "EUR");
        }

        [Fact]
        public void PricesAreKeptRestoredAndDeleted()
        {
            var store = Store;
            var user = NewUser();
            var service = ObjectFactory.UserLocalPricesService;
            // Each insert gives a price id (1 and 2), the article number, the region, the OE
            // number, the price, the supplier and the manufacturer; the first supplier contains an
            // ampersand, which must arrive unchanged.
            service.Insert(user, 1, 3512, 22, "8K0807105", 120.5m, "Bosch & Co", "AUDI");
            service.Insert(user, 2, 82, 4, "8K0615301", 40m, "ATE", "AUDI");
            WaitFor(() => store.PricesOf(user).Count == 2);
            // PricesOf(user) is keyed by price id, so [1] is the first insert.
            Assert.Equal("Bosch & Co", store.PricesOf(user)[1].Supplier);
            // The update is addressed by price id and changes OE, price and supplier; the delete
            // removes price 2, leaving one entry priced 99.9.
            service.Update(user, 1, "8K0807105A", 99.9m, "Hella #2", "AUDI");
            service.Delete(user, 2);
            WaitFor(() => store.PricesOf(user).Count == 1 && store.PricesOf(user)[1].Price == 99.9m);

            // Restore returns the remaining price with its updated values and its original price
            // id of 1.
            var restored = Call<List<UserVehicleArticle>>(cb => service.Restore(user, "ana@example.com", cb)).Single();
            Assert.Equal((1, 3512, 22, "8K0807105A", 99.9m, "Hella #2"), (restored.UserPriceId, restored.GenArtNr, restored.RegionId, restored.OeNumber, restored.Price, restored.Supplier));
            // DeleteAll removes the user's entry from Prices entirely, not just its rows.
            service.DeleteAll("ana@example.com", user);
            WaitFor(() => !store.Prices.ContainsKey(user));
        }

        [Fact]
        public void OrdersAreSent()
        {
            var store = Store;
            // Orders carry the user id as a Guid rather than a string.
            var user = Guid.NewGuid();
            ObjectFactory.OrderService.SendOrder(new Order
            {
                UserId = user, UserMail = "ana@example.com", Date = DateTime.Now, SprachNr = 4, Currency = "EUR",
                Articles = new List<Article> { new Article { GenArtNr = 82, RegionId = 4, Price = 54.9m, Quantity = 2, VehicleArticleId = 300105, OeNumber = "8K00082", GenArtName = "Brake disc" } }
            });
            WaitFor(() => store.Orders.Any(p => p.UserId == user));
            var line = store.Orders.Single(p => p.UserId == user).Articles.Single();
            // The stored Quantity is cast to int and VehicleArticleId is nullable on the stored
            // line.
            Assert.Equal((82, 2, 54.9m, (int?)300105), (line.GenArtNr, (int)line.Quantity, line.Price, line.VehicleArticleId));
        }

        [Fact]
        public void ErrorsAreReported()
        {
            var store = Store;
            var user = NewUser();
            // Flags left unset (WrongImage, WrongPosition) must arrive as false, and the ampersand
            // in the message must survive.
            ObjectFactory.ErrorReportService.ReportError(user, new ErrorReport { VehicleArticleId = 300101, Message = "Wrong OE & price", WrongOe = true, WrongPrice = true });
            WaitFor(() => store.ErrorReports.Any(p => p.UserId == user));
            var report = store.ErrorReports.Single(p => p.UserId == user);
            Assert.True(report.VehicleArticleId == 300101 && report.Message == "Wrong OE & price" && report.WrongOe && !report.WrongImage);
            Assert.True(report.WrongPrice && !report.WrongPosition);
        }

        [Fact]
        public void RegistrationImagesAreUploaded()
        {
            var store = Store;
            var user = NewUser();
            var images = new List<string> { "aW1hZ2Ux", "aW1hZ2Uy" };
            // The callback gets the number of uploaded images as a string, and the store keeps the
            // images in upload order.
            Assert.Equal("2", Call<string>(cb => ObjectFactory.VehicleRegistrationService.UploadImage(images, user, cb)));
            Assert.Equal(images, store.RegistrationImages[user]);
        }
    }
}
