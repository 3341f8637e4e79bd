/*
 * Maps an ImapGroups row, an ImapGroupId with its TranslationId.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("ImapGroups")]
    public class ImapGroup
    {
        [Column("ImapGroupId"), PrimaryKey]
        public int ImapGroupId { get; set; }
        [Column("TranslationId")]
        public string TranslationId { get; set; }
        /// <summary>
        /// Has no Column attribute, but sqlite-net still maps it by its property name.
        /// </summary>
        public string Translation { get; set; }
    }
}
