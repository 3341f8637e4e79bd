// Replaces the MVIN backend, which can't be had: what it keeps in memory while it runs.
using System.Collections.Concurrent;
using System.Xml.Serialization;

namespace MvinBackend
{
    public class Store
    {
        private int _lastRequestId = 1000;

        public ConcurrentDictionary<int, RequestEntry> Requests { get; } = new();
        public ConcurrentDictionary<string, UserEntry> Users { get; } = new(StringComparer.OrdinalIgnoreCase);
        public ConcurrentDictionary<string, ConcurrentDictionary<int, UserPrice>> Prices { get; } = new(StringComparer.OrdinalIgnoreCase);
        public ConcurrentQueue<OrderXml> Orders { get; } = new();
        public ConcurrentQueue<ErrorReportEntry> ErrorReports { get; } = new();
        public ConcurrentDictionary<string, List<string>> RegistrationImages { get; } = new(StringComparer.OrdinalIgnoreCase);

        public RequestEntry AddRequest(string userId, string kind, int? modelId, IEnumerable<KeyValuePair<string, string>> query)
        {
            var entry = new RequestEntry
            {
                RequestId = Interlocked.Increment(ref _lastRequestId),
                UserId = userId,
                Kind = kind,
                StatusId = modelId.HasValue ? 2 : 1,
                ModelId = modelId,
                Query = query.ToDictionary(p => p.Key, p => p.Value)
            };
            Requests[entry.RequestId] = entry;
            return entry;
        }

        public ConcurrentDictionary<int, UserPrice> PricesOf(string userId) => Prices.GetOrAdd(userId, _ => new());
    }

    public class RequestEntry
    {
        public int RequestId { get; set; }
        public string UserId { get; set; }
        public string Kind { get; set; }
        public int StatusId { get; set; }
        public int? ModelId { get; set; }
        public Dictionary<string, string> Query { get; set; }
    }

    public class UserEntry
    {
        public string UserId { get; set; }
        public string Email { get; set; }
        public string DeviceId { get; set; }
        public int Title { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Currency { get; set; }
    }

    public class UserPrice
    {
        public int GenArtNr { get; set; }
        public int RegionId { get; set; }
        public string OeNumber { get; set; }
        public string Supplier { get; set; }
        public string Manufacturer { get; set; }
        public decimal Price { get; set; }
        public int UserPriceId { get; set; }
    }

    public record ErrorReportEntry(int VehicleArticleId, string UserId, string Message, bool WrongOe, bool WrongPosition,
        bool WrongPrice, bool WrongImage, bool WrongGenArt);

    [XmlRoot("Order")]
    public class OrderXml
    {
        public Guid UserId { get; set; }
        public string UserMail { get; set; }
        public DateTime Date { get; set; }
        [XmlArrayItem("Article")]
        public List<OrderArticle> Articles { get; set; }
        public int SprachNr { get; set; }
        public string Currency { get; set; }
    }

    public class OrderArticle
    {
        public int GenArtNr { get; set; }
        public int RegionId { get; set; }
        public decimal Price { get; set; }
        public short Quantity { get; set; }
        public int? VehicleArticleId { get; set; }
        public string OeNumber { get; set; }
        public string GenArtName { get; set; }
    }
}
