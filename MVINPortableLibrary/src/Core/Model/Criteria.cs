/*
 * Maps one row of the VehicleArticleCriterias SQLite table, holding a criterion number and value
 * for a vehicle article. PartsUow attaches these rows to parts that share the same
 * VehicleArticleId.
 */
using System;
using SQLite;

namespace Core.Model
{
    [Table("VehicleArticleCriterias")]
    public class Criteria
    {
        
        [Column("VehicleArticleId")]
        public int VehicleArticleId { get; set; }

        [Column("Type")]
        public string Type { get; set; }

        [Column("KritNr")]
        public Int16 KritNr { get; set; }

        [Column("KritWert")]
        public string KritWert { get; set; }

        public string KritNrTranslation { get; set; }

        public string KritWertTranslation { get; set; }

    }
}
