/*
 * Maps a BodyParts row pairing a GenArtNr with a RegionId.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("BodyParts")]
    public class BodyParts
    {
		[Column("GenArtNr")]
        public int GenArtNr { get; set; }
		[Column("RegionId")]
        public int RegionId { get; set; }
    }
}
