// Replaces the MVIN backend, which can't be had: every endpoint the MVIN library and app call.
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace MvinBackend
{
    public static class BackendApp
    {
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ApplicationName = typeof(BackendApp).Assembly.GetName().Name,
                ContentRootPath = AppContext.BaseDirectory
            });
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            builder.Services.AddSingleton(Catalogue.Load());
            builder.Services.AddSingleton<Store>();
            var app = builder.Build();
            Map(app, app.Services.GetRequiredService<Catalogue>(), app.Services.GetRequiredService<Store>());
            return app;
        }

        private static string Q(HttpRequest r, string key) => r.Query[key].ToString();

        private static int I(HttpRequest r, string key) => int.TryParse(Q(r, key), out var v) ? v : 0;

        private static bool B(HttpRequest r, string key) => bool.TryParse(Q(r, key), out var v) && v;

        private static decimal D(HttpRequest r, string key) =>
            decimal.TryParse(Q(r, key), NumberStyles.Number, CultureInfo.InvariantCulture, out var v) ? v : 0;

        private static IEnumerable<KeyValuePair<string, string>> Query(HttpRequest r) =>
            r.Query.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()));

        private static async Task<T> ReadXml<T>(HttpRequest r)
        {
            var text = await new StreamReader(r.Body, Encoding.UTF8).ReadToEndAsync();
            try
            {
                using var reader = XmlReader.Create(new StringReader(text), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
            catch (InvalidOperationException)
            {
                return default;
            }
        }

        private static void Map(WebApplication app, Catalogue catalogue, Store store)
        {
            var api = app.MapGroup("/Api");

            api.MapPost("/VehicleSelection/GetManufacturers", (HttpRequest r) =>
                catalogue.Find(I(r, "vehicleYear"), I(r, "vehicleChassisId"), I(r, "fuelType"))
                    .Select(p => p.Maker).Distinct().OrderBy(m => m.Name)
                    .Select(m => new { VehicleManufacturerId = m.Id, m.Name }));

            api.MapPost("/VehicleSelection/GetVehicleModels", (HttpRequest r) =>
                catalogue.Find(I(r, "vehicleYear"), I(r, "chassisId"), I(r, "fuelType"))
                    .Where(p => p.Maker.Id == I(r, "vehicleManufacturer"))
                    .Select(p => new
                    {
                        VehicleModelId = p.Model.Id,
                        VehicleManufacturer = p.Maker.Name,
                        Name = catalogue.ModelName(p.Model, I(r, "sprachNr")),
                        FromYear = p.Model.From,
                        ToYear = p.Model.To
                    }));

            api.MapPost("/VehicleSelection/GetVehicles", (HttpRequest r) =>
                catalogue.Models.Where(p => p.Model.Id == I(r, "kModNr") && Catalogue.InYear(p.Model, I(r, "vehicleYear")))
                    .SelectMany(p => p.Model.Engines.Where(e => Catalogue.Fits(e, I(r, "fuelType"))).Select((e, i) => new
                    {
                        VehicleTypeId = e.Id,
                        VehicleTypeName = e.Name,
                        CubicCapacity = e.Cc,
                        Kilowatts = e.Kw,
                        HorsePower = e.Hp,
                        Cylinders = e.Cyl,
                        Fuel = e.Fuel.ToString(),
                        FromYear = p.Model.From,
                        ToYear = p.Model.To,
                        ChasisType = catalogue.ChassisName(p.Model.Chassis, I(r, "sprachNr")),
                        SortNr = i + 1,
                        IsTecDoc = true,
                        Manufacturer = new { VehicleManufacturerId = p.Maker.Id, p.Maker.Name },
                        Model = new { VehicleModelId = p.Model.Id, VehicleManufacturer = p.Maker.Name, Name = catalogue.ModelName(p.Model, I(r, "sprachNr")), FromYear = p.Model.From, ToYear = p.Model.To }
                    })));

            api.MapPost("/UserRequests/InsertManualRequest", (HttpRequest r) =>
                store.AddRequest(Q(r, "userId"), "Manual",
                    catalogue.Identify(Q(r, "vehicleManufacturer"), Q(r, "vehicleModel"), Q(r, "vehicleYear"))?.Id, Query(r)).RequestId.ToString());

            api.MapPost("/UserRequests/InsertVinRequest", (HttpRequest r) =>
                store.AddRequest(Q(r, "userId"), "Vin", null, Query(r)).RequestId.ToString());

            api.MapPost("/UserRequests/InsertTecDocRequest", (HttpRequest r) =>
                store.AddRequest(Q(r, "userId"), "TecDoc", catalogue.FindEngine(I(r, "vehicleId"))?.Model.Id, Query(r)).RequestId.ToString());

            api.MapPost("/User/GetAllRequests", (HttpRequest r) =>
                store.Requests.Values.Where(p => string.Equals(p.UserId, Q(r, "userId"), StringComparison.OrdinalIgnoreCase))
                    .OrderBy(p => p.RequestId).Select(p => new { p.RequestId, p.StatusId }));

            api.MapGet("/Imap/GetRequestData", (HttpRequest r) =>
            {
                if (!store.Requests.TryGetValue(I(r, "identificationRequestId"), out var request)
                    || !string.Equals(request.UserId, Q(r, "userId"), StringComparison.OrdinalIgnoreCase))
                    return Results.NotFound("Unknown request.");
                if (request.StatusId != 2)
                    return Results.BadRequest("The vehicle is not identified yet.");
                var model = catalogue.Models.First(p => p.Model.Id == request.ModelId).Model;
                return Results.Json(catalogue.RequestData(model, $"{r.Scheme}://{r.Host}"));
            });

            app.MapGet("/Images/Article/{id:int}.png", (int id) => Results.File(Convert.FromBase64String(Catalogue.BlankPng), "image/png"));

            api.MapPost("/User/InsertUser", (HttpRequest r) =>
            {
                var user = store.Users.GetOrAdd(Q(r, "UserId"), id => new UserEntry { UserId = id });
                user.Email = Q(r, "Email");
                user.DeviceId = Q(r, "DeviceId");
                return user.UserId;
            });

            api.MapPost("/User/UpdateUser", (HttpRequest r) =>
            {
                var user = store.Users.GetOrAdd(Q(r, "UserId"), id => new UserEntry { UserId = id });
                user.Title = I(r, "title");
                user.FirstName = Q(r, "firstName");
                user.LastName = Q(r, "lastName");
                user.Currency = Q(r, "currency");
                return user.UserId;
            });

            api.MapPost("/UserLocalPrices/Insert", (HttpRequest r) =>
            {
                store.PricesOf(Q(r, "userId"))[I(r, "userPriceId")] = new UserPrice
                {
                    UserPriceId = I(r, "userPriceId"),
                    GenArtNr = I(r, "genArtNr"),
                    RegionId = I(r, "regionId"),
                    OeNumber = Q(r, "oeNumber"),
                    Price = D(r, "price"),
                    Supplier = Q(r, "supplier"),
                    Manufacturer = Q(r, "manufacturer")
                };
                return Q(r, "userPriceId");
            });

            api.MapPost("/UserLocalPrices/Update", (HttpRequest r) =>
            {
                if (!store.PricesOf(Q(r, "userId")).TryGetValue(I(r, "userPriceId"), out var price))
                    return "0";
                price.OeNumber = Q(r, "oeNumber");
                price.Price = D(r, "price");
                price.Supplier = Q(r, "supplier");
                price.Manufacturer = Q(r, "manufacturer");
                return Q(r, "userPriceId");
            });

            api.MapPost("/UserLocalPrices/DeletePrice", (HttpRequest r) =>
                store.PricesOf(Q(r, "userId")).TryRemove(I(r, "userPriceId"), out _) ? Q(r, "userPriceId") : "0");

            api.MapPost("/UserLocalPrices/RestorePrices", (HttpRequest r) =>
                store.PricesOf(Q(r, "userId")).Values.OrderBy(p => p.UserPriceId));

            api.MapPost("/UserLocalPrices/DeleteAll", (HttpRequest r) =>
                store.Prices.TryRemove(Q(r, "userId"), out var prices) ? prices.Count : 0);

            api.MapPost("/Order/Insert", async (HttpRequest r) =>
            {
                var order = await ReadXml<OrderXml>(r);
                if (order == null)
                    return Results.BadRequest("The order is not readable.");
                store.Orders.Enqueue(order);
                return Results.Text(store.Orders.Count.ToString());
            });

            api.MapPost("/ErrorReport/ReportError", (HttpRequest r) =>
            {
                store.ErrorReports.Enqueue(new ErrorReportEntry(I(r, "vehicleArticleId"), Q(r, "userId"), Q(r, "message"),
                    B(r, "wrongOe"), B(r, "wrongPosition"), B(r, "wrongPrice"), B(r, "wrongImage"), B(r, "wrongGenArt")));
                return store.ErrorReports.Count.ToString();
            });

            api.MapPost("/VehicleRegistration/Insert", async (HttpRequest r) =>
            {
                var images = await ReadXml<List<string>>(r);
                if (images == null)
                    return Results.BadRequest("The images are not readable.");
                var stored = store.RegistrationImages.GetOrAdd(Q(r, "userGuid"), _ => new List<string>());
                lock (stored)
                {
                    stored.AddRange(images);
                    return Results.Text(stored.Count.ToString());
                }
            });
        }
    }
}
