/*
 * Holds one vehicle model whose optional start and end dates are integers, and builds display text
 * from them. FullName pads the name to a fixed width and appends the date range. FullYear returns
 * only the date range, and ToString returns FullName. Both properties split each date integer with
 * a division by 100 followed by a remainder.
 */
namespace MVINPortableLibrary.Model
{
    public class VehicleModel
    {
        public VehicleModel() { }

        public VehicleModel(int vehicleModelId, string name)
        {
            VehicleModelId = vehicleModelId;
            Name = name;
        }

        public int VehicleModelId { get; set; }
        public string VehicleManufacturer { get; set; }
        public string Name { get; set; }
        public int? FromYear { get; set; }
        public int? ToYear { get; set; }

        public string FullName
        {
            get
            {
                // An id of 0 returns the bare Name, with no padding and no dates.
                if (VehicleModelId == 0) return Name;

                // Name plus one space is padded with spaces to 35 characters; a longer name stays
                // whole and is not cut.
                var name = Name + " ";
                while (name.Length < 35) name += " ";
                if (FromYear.HasValue)
                {
                    var from = FromYear.Value;
                    var month = from / 100;
                    var year = from % month;
                    name += $"{year.ToString("00")}.{month}";
                }

                // The separator is added even when ToYear is missing, so FullName can end in " -
                // ". FullYear adds it only when ToYear has a value.
                name += " - ";
                if (ToYear.HasValue)
                {
                    var to = ToYear.Value;
                    var month = to / 100;
                    var year = to % month;
                    name += $"{year.ToString("00")}.{month}";
                }

                return name;
            }
        }

        public string FullYear
        {
            get
            {
                var fullYear = "";
                if (FromYear.HasValue)
                {
                    var from = FromYear.Value;
                    var month = from / 100;
                    var year = from % month;
                    fullYear += $"{year.ToString("00")}.{month}";
                }
                if (ToYear.HasValue)
                {
                    fullYear += " - ";
                    var to = ToYear.Value;
                    var month = to / 100;
                    var year = to % month;
                    fullYear += $"{year.ToString("00")}.{month}";
                }

                return fullYear;
            }
        }

        public bool IsCheck { get; set; }
        public int ClassID { get; set; }
        public int TecRmiModelId { get; set; }

        /// <summary>
        /// Returning FullName means any code that prints the object shows the padded text with
        /// dates.
        /// </summary>
        public override string ToString()
        {
            return FullName;
        }
    }
}
