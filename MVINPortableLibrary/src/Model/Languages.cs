/*
 * Maps the Languages table: a LanguageId primary key with the language's Name and LanguageIso
 * code.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("Languages")]
    public class Languages
    {
        [Column("LanguageId")]
        [PrimaryKey]
        public int LanguageId { get; set; }
        [Column("Name")]
        public string Name { get; set; }
        [Column("LanguageIso")]
        public string LanguageIso { get; set; }
    }
}
