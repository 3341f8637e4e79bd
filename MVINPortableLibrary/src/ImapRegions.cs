/*
 * Maps the ImapRegions SQLite table, keyed by ImapRegionId, to a region's string TranslationId.
 */
using SQLite;

namespace MVINPortableLibrary
{

    [Table("ImapRegions")]
    public class ImapRegions
    {
        [PrimaryKey]
        [Column("ImapRegionId")]
        public int ImapRegionId { get; set; }

        [Column("TranslationId")]
        public string TranslationId { get; set; }
    }
}
