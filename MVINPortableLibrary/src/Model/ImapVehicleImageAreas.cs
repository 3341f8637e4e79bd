/*
 * Maps one area of a vehicle group's image in ImapVehicleImageAreas. The area's Shape and
 * Coordinates are kept as raw strings, and each area is tied to an ImapVehicleGroupId,
 * ImapPositionId, SortNr and ImapRegionId, all four of which carry PrimaryKey.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
	[Table("ImapVehicleImageAreas")]
    public class ImapVehicleImageAreas
    {
        [Column("ImapVehicleGroupId")]
        [PrimaryKey]
        public int ImapVehicleGroupId { get; set; }
        [Column("ImapPositionId")]
        [PrimaryKey]
        public int ImapPositionId { get; set; }
        [Column("SortNr")]
        [PrimaryKey]
        public int SortNr { get; set; }
        [Column("ImapRegionId")]
        [PrimaryKey]
        public int ImapRegionId { get; set; }
        [Column("Shape")]
        public string Shape { get; set; }
        [Column("Coordinates")]
        public string Coordinates { get; set; }
    }
}
