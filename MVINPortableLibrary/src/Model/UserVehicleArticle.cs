/*
 * Maps a user's own price record for a GenArtNr in a region, with its OeNumber, Supplier and
 * Manufacturer.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("UserVehicleArticles")]
    public class UserVehicleArticle
    {
        [Column("GenArtNr")]
        public int GenArtNr { get; set; }
        [Column("RegionId")]
        public int RegionId { get; set; }
        [Column("OeNumber")]
        public string OeNumber { get; set; }
        [Column("Supplier")]
        public string Supplier { get; set; }
        [Column("Manufacturer")]
        public string Manufacturer { get; set; }
        [Column("Price")]
        public decimal Price { get; set; }
        /// <summary>
        /// Filled in by SQLite on insert: InsertUserVehicleArticle leaves it out so the database
        /// assigns it, while Restore writes it explicitly.
        /// </summary>
        [Column("UserPriceId"), PrimaryKey, AutoIncrement]
        public int UserPriceId { get; set; }
    }
}
