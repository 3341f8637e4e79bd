/*
 * Stores a report about one vehicle article in the ErrorReports table. It holds the article's
 * VehicleArticleId, GenArtNr, RegiaId, Price, OeNumber and ImageUrl, a free-text Message, and one
 * flag per detail that is marked as wrong.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("ErrorReports")]
    public class ErrorReport
    {
        [Column("VehicleArticleId")]
        public int VehicleArticleId { get; set; }
        [Column("Message")]
        public string Message { get; set; }
        [Column("GenArtNr")]
        public int GenArtNr { get; set; }
        [Column("RegiaId")]
        public int RegiaId { get; set; }
        [Column("Price")]
        public decimal Price { get; set; }
        [Column("OeNumber")]
        public string OeNumber { get; set; }
        [Column("ImageUrl")]
        public string ImageUrl { get; set; }

        /// <summary>
        /// Each Wrong flag stands alone, so one report can mark several details at once, for
        /// example both the OE number and the price.
        /// </summary>
        [Column("WrongOe")]
        public bool WrongOe { get; set; }
        [Column("WrongGenArt")]
        public bool WrongGenArt { get; set; }
        [Column("WrongPosition")]
        public bool WrongPosition { get; set; }
        [Column("WrongPrice")]
        public bool WrongPrice { get; set; }
        [Column("WrongImage")]
        public bool WrongImage { get; set; }
    }
}
