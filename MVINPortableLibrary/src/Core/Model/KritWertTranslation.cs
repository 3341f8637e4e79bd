/*
 * Maps a row of the KritWertTranslations table: the text for one criterion value, identified by
 * KritNr plus KritWert, in the language given by SprachNr.
 */
using System;
using SQLite;

namespace Core.Model
{
    [Table("KritWertTranslations")]
    public class KritWertTranslation
    {      

        [Column("KritNr")]
        public Int16 KritNr { get; set; }

        [Column("KritWert")]
        public string KritWert { get; set; }

        [Column("Translation")]
        public string Translation { get; set; }

        [Column("SprachNr")]
        public Int16 SprachNr { get; set; }
    }
}
