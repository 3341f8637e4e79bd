/*
 * In-memory image data for a vehicle group and position, holding a guid, a link and the image
 * itself as strings, with no SQLite mapping.
 */
namespace MVINPortableLibrary.Model
{
    public class VehicleImage
    {
        public int ImapVehicleGroupId { get; set; }
        public string ImageGuid { get; set; }
        public string Link { get; set; }
        public int ImapPositionId { get; set; }
		public string Image { get; set; }
	}
}
