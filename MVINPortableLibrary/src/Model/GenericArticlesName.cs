/*
 * Maps the GenericArticlesName table, which gives the Name of a GenArtNr for the language number
 * in SprachNr; both of those properties carry PrimaryKey.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("GenericArticlesName")]
    public class GenericArticlesName
    {
        [Column("GenArtNr"), PrimaryKey]
        public int GenArtNr { get; set; }
        [Column("SprachNr"), PrimaryKey]
        public int SprachNr { get; set; }
        [Column("Name")]
        public string Name { get; set; }
    }
}
