/*
 * Maps a fuel TypeId, the primary key, to its TranslationId; the table takes the class name
 * FuelTypes.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    public class FuelTypes
    {
		[Column("TypeId"), PrimaryKey]
        public int TypeId{ get; set; }
		[Column("TranslationId")]
        public string TranslationId { get; set; }
    }
}
