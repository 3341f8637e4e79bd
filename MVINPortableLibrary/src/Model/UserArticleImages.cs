/*
 * Maps an image a user attached to an article, stored as Base64 and tied to RegionId, ArtNr and
 * GenArtNr; no property carries PrimaryKey.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
	public class UserArticleImages
	{
		[Column("RegionId")]
		public int RegionId { get; set; }
		[Column("ArtNr")]
		public string ArtNr { get; set; }
		[Column("GenArtNr")]
		public int GenArtNr { get; set; }
        [Column("ImageBase64")]
        public string ImageBase64 { get; set; }
        /// <summary>
        /// IsDemo is text here, while Basket and Part keep it as a bool.
        /// </summary>
        [Column("IsDemo")]
		public string IsDemo { get; set; }
    }
}
