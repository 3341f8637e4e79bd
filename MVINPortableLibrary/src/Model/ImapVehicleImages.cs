/*
 * Maps one image for each ImapVehicleGroupId, the primary key, stored as Base64 text in
 * ImageBase64, with its ImageTypeId kept as a string.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
    [Table("ImapVehicleImages")]
    public class ImapVehicleImages
    {
        [Column("ImapVehicleGroupId")]
        [PrimaryKey]
        public int ImapVehicleGroupId { get; set; }
        [Column("ImageBase64")]
        public string ImageBase64 { get; set; }
        [Column("ImageTypeId")]
        public string ImageTypeId { get; set; }
    }
}
