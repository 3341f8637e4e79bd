/*
 * Gathers one part's data in memory: region, GenArtNr, price, OeNumber, translations, image,
 * quantity and flags, plus a list of Criteria. VehicleArticlesRepository also uses it as the row
 * type for a query that fills only VehicleArticleId.
 */
using Core.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Model
{
	public class Part
	{
        /// <summary>
        /// Starts Criterias as an empty list, so callers can add to it without first checking for
        /// null.
        /// </summary>
        public Part()
        {
            Criterias = new List<Criteria>();
        }
        public int RegionId { get; set; }
        public decimal Price { get; set; }
        public string PositionTranslation { get; set; }
        public string OeNumber { get; set; }
        public string Translations { get; set; }
        public string ImageLink { get; set; }
        /// <summary>
        /// True when ImageLink is non-empty or the user supplied an image; for example, ImageLink
        /// "" with HasUserImage true still gives true.
        /// </summary>
        public bool ArticleHasImage { get { return !string.IsNullOrEmpty(ImageLink) || HasUserImage; } }
        public int Quantity { get; set; }
        public bool IsDemo { get; set; }
        public int GenArtNr { get; set; }
        public bool IsBodyPart { get; set; }
        public int VehicleArticleId { get; set; }
        public bool ArticleFromRequest { get; set; }
        public int ImapGroupId { get; set; }
        public List<Criteria> Criterias { get; set; }
        public bool HasUserImage { get; set; }
    }
}
