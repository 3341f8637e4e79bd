/*
 * Plain data for an order, which OrderService serializes to XML and posts to the backend. It
 * records who ordered, when, in which language number and currency, and the list of ordered
 * articles.
 */
using System;
using System.Collections.Generic;
using MVINPortableLibrary.Model;
using SQLite;

namespace Core.Model
{
    public class Order
    {
        public Guid UserId { get; set; }
        public string UserMail { get; set; }
        public DateTime Date { get; set; }
        public List<Article> Articles { get; set; }
        public int SprachNr { get; set; }
        public string Currency { get; set; }
    }


    public class Article
    {
        public int GenArtNr { get; set; }
        public int RegionId { get; set; }
        public Decimal Price { get; set; }
        public Int16 Quantity { get; set; }
        /// <summary>
        /// Nullable, so an order line may have no vehicle article behind it.
        /// </summary>
        public int? VehicleArticleId { get; set; }
        public string OeNumber { get; set; }
        public string GenArtName { get; set; }
    }
}
