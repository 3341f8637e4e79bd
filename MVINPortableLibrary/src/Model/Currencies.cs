/*
 * Maps a Currencies row and adds a combined label for display.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("Currencies")]
    public class Currencies
    {
        [Column("CurrencyCode")]
        public string CurrencyCode { get; set; }
        [Column("CurrencyName")]
        public string CurrencyName { get; set; }
        [Column("Entity")]
        public string Entity { get; set; }   
  
        /// <summary>
        /// Built on every read: CurrencyName "Euro" with CurrencyCode "EUR" gives "Euro (EUR)".
        /// </summary>
        public string CurrencyNameCode { get { return $"{CurrencyName} ({CurrencyCode})"; } }
    }
}
