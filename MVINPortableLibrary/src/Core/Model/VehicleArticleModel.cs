/*
 * Groups vehicle articles with their criteria and the criterion-number and criterion-value
 * translation rows, so they travel together as one object.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace Core.Model
{
    public class VehicleArticleModel
    {
        public List<VehicleArticle> Articles { get; set; }
        public List<KritNrTranslation> KritNrTranslations { get; set; }
        public List<KritWertTranslation> KritWertTranslations { get; set; }
        public List<Criteria> Criterias { get; set; }
    }
}
