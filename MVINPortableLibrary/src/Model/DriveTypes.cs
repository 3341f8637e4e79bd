/*
 * Maps a drive TypeId, the primary key, to its TranslationId; the table takes the class name
 * DriveTypes.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    public class DriveTypes
    {
		[Column("TypeId"), PrimaryKey]
        public int TypeId { get; set; }
		[Column("TranslationId")]
        public string TranslationId { get; set; }
    }
}
