/*
 * Maps a VehicleArticles row: an article's id, region, GenArtNr, OeNumber, Price, body-part flag,
 * ImapGroupId and image URL.
 */
using System.Collections.Generic;
using Core.Model;
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("VehicleArticles")]
    public class VehicleArticle
    {
		[Column("VehicleArticleId")]
        public int VehicleArticleId { get; set; }
		/// <summary>
		/// The column is spelled Regionid; SQLite column names ignore case, and the repository
		/// inserts under that same spelling.
		/// </summary>
		[Column("Regionid")]
        public int RegionId { get; set; }
		[Column("GenArtNr")]
        public int GenArtNr { get; set; }
		[Column("OENumber")]
        public string OeNumber { get; set; }
		[Column("Price")]
        public decimal Price { get; set; }
		[Column("IsBodyPart")]
		public bool IsBodyPart { get; set; }
        [Column("ImapGroupId")]
        public int ImapGroupId { get; set; }
        [Column("ImageUrl")]
        public string ImageUrl { get; set; }
        /// <summary>
        /// Not stored: sqlite-net skips this list, so rows read back have it null until it is
        /// filled in memory.
        /// </summary>
        [Ignore]
        public List<Criteria> Criterias { get; set; }
    }
}
