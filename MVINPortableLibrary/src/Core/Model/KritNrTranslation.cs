/*
 * Maps a row of the KritNrTranslations table: the text for one criterion number in the language
 * given by SprachNr.
 */
using System;
using SQLite;

namespace Core.Model
{
    [Table("KritNrTranslations")]
    public class KritNrTranslation
    {
             

        [Column("KritNr")]
        public Int16 KritNr { get; set; }

        [Column("SprachNr")]
        public Int16 SprachNr { get; set; }

        [Column("Translation")]
        public string Translation { get; set; }
    }
}
