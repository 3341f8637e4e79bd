/*
 * Plain data describing one vehicle type: engine figures, build years, fuel, configuration,
 * manufacturer and model, plus a Selected flag for UI state. Unlike the table models in this
 * library, it carries no SQLite attributes.
 */
using MVINPortableLibrary.Model;
using SQLite;

namespace Core.Model
{
    public class Vehicle
    {
        public int VehicleTypeId { get; set; }
        /// <summary>
        /// Joins VehicleTypeId and VehicleType with an underscore, so id 1234 with type 2 gives
        /// "1234_2". The value is recomputed on every read.
        /// </summary>
        public string CompositeKey => $"{VehicleTypeId}_{VehicleType}";
        public int CubicCapacity { get; set; }
        public int? FromYear { get; set; }
        public int? ToYear { get; set; }
        public int Kilowatts { get; set; }
        public int HorsePower { get; set; }
        public int Cylinders { get; set; }
        public string Fuel { get; set; }
        public string Configuration { get; set; }
        public string LKZ { get; set; }
        public int SortNr { get; set; }
        public bool? Exclude { get; set; }
        public bool? AnzSofort { get; set; }
        public int VehicleType { get; set; }
        public bool IsTecDoc { get; set; }
        public bool Deleted { get; set; }
        public int LfdNr { get; set; }
        public string ChasisType { get; set; }
        public string VehicleTypeName { get; set; }
        public VehicleManufacturer Manufacturer { get; set; }
        public VehicleModel Model { get; set; }
        public string ModelLink { get; set; }
        public bool Selected { get; set; }
        
    }
}
