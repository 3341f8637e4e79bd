/*
 * Maps a ChassisId, the primary key, to its TranslationId; the table takes the class name Chassis.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    public class Chassis
    {
		[PrimaryKey, Column("ChassisId")]
        public int ChassisId { get; set; }
		[Column("TranslationId")]
        public string TranslationId { get; set; }
    }
}
