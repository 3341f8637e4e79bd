/*
 * Maps an InterfaceTranslationId, the primary key, to its Translation text in the
 * InterfaceTranslations table.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("InterfaceTranslations")]
	public class Translations
	{
		[Column("InterfaceTranslationId"), PrimaryKey]
		public string InterfaceTranslationId{ get; set; }
		[Column("Translation")]
		public string Translation{ get; set; }
    }
}
