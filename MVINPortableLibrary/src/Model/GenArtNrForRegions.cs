/*
 * Maps a GenArtNrForRegions row linking an ImapRegionId to a GenArtNr; neither property is marked
 * as a key.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("GenArtNrForRegions")]
    public class GenArtNrForRegions
    {
        [Column("ImapRegionId")]
        public int ImapRegionId { get; set; }
        [Column("GenArtNr")]
        public int GenArtNr { get; set; }
    }
}
