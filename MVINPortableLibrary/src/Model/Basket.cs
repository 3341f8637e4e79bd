/*
 * Holds one basket line: a part for a region with its GenArtNr, GenArtName, OENumber, unit Price,
 * Quantity and demo flag, in a table named Basket after the class.
 */
using SQLite;

namespace MVINPortableLibrary.Model
{
				public class Basket
				{
								[Column("RegionId")]
								public int RegionId { get; set; }
								[Column("GenArtNr")]
								public string GenArtNr { get; set; }
								[Column("GenArtName")]
								public string GenArtName { get; set; }
								[Column("OENumber")]
								public string OENumber { get; set; }
								[Column("Price")]
								public decimal Price { get; set; }
								[Column("Quantity")]
								public int Quantity { get; set; }
								[Column("IsDemo")]
								public bool IsDemo { get; set; }
				/// <summary>
				/// These two carry no Column attribute, yet sqlite-net still maps public read/write
				/// properties under their own names.
				/// </summary>
				public bool HasUserImage { get; set; }
				public string ImageLink { get; set; }

				}
}
