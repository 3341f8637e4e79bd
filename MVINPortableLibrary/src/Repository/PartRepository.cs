/*
 * Builds SQL queries that assemble part lists for selected regions and maps each row onto a Part.
 * Each row combines vehicle or region articles with localized generic article names, basket
 * quantities and image flags. GetParts and SearchAllParts read VehicleArticles, while GetDemoParts
 * and SearchAllPartsDemo build parts from GenArtNrForRegions plus user-entered articles. Optional
 * filters are appended to the base WHERE clause as extra AND conditions. The column aliases matter
 * because the SQLite mapper fills Part properties by matching column names, and since no table is
 * created here, all the joined tables must already exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class PartRepository : IPartRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public PartRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
        }

        public List<Part> GetParts(int sprachNr, List<int> regias, bool onlyBodyParts = false, int groupId = 0)
        {
            // An empty region list returns early, which is also needed because Aggregate throws on
            // an empty sequence when the IN list is built.
            if(!regias.Any())
                return new List<Part>();
            // Region ids are rendered with the invariant culture and joined with commas, so [3, 7]
            // becomes IN (3, 7). HasUserImage counts only images with IsDemo = 0. The inner join
            // drops articles that have no name in the requested language, and the left join leaves
            // Quantity null for articles not in the basket.
            string query = $@"SELECT
                  va.vehiclearticleid as [VehicleArticleId],
                  va.regionid as [RegionId],
                  va.genartnr as [GenArtNr],
                  va.oenumber as [OeNumber],
                  va.price as [Price],
                  va.isbodypart as [IsBodyPart],
                  va.imapgroupid as [ImapGroupId],
                  va.ImageUrl as [ImageLink],
                  gan.[name] as [Translations],
                  b.quantity as [Quantity],
                  1 as [ArticleFromRequest],
                   CASE 
                        WHEN EXISTS (
                                 SELECT 1
                                 FROM   UserArticleImages
                                 WHERE  GenArtNr         = va.GenArtNr
                                        AND RegionId     = va.regionid
                                        AND IsDemo = 0
                             ) THEN 1
                        ELSE 0
                   END                             AS HasUserImage
                FROM vehiclearticles AS va
                INNER JOIN genericarticlesname AS gan
                  ON va.genartnr = gan.genartnr
                  AND gan.sprachnr = {sprachNr}
                LEFT JOIN basket AS b
                  ON va.regionid = b.regionid
                  AND va.genartnr = b.genartnr
                  AND va.oenumber = b.oenumber
                WHERE 
                  va.regionid IN 
                  ({regias.Select(i => i.ToString(CultureInfo.InvariantCulture)).Aggregate((s1, s2) => s1 + ", " + s2)}) ";

            // These filters are appended after the IN list, so they narrow the region selection
            // rather than replace it.
            if (onlyBodyParts)
            {
                query += " AND va.isbodypart = 1";
            }
            // A groupId of 0 means no group filter; any other value keeps only the articles of
            // that ImapGroupId.
            if(groupId != 0)
            {
                query += " AND va.imapgroupid = " + groupId;
            }

            return _sqlConnection.Query<Part>(query);
        }

        /// <summary>
        /// True when the article's VehicleArticles row has an image link or the user attached an
        /// image to it in the current demo mode.
        /// </summary>
        public bool CheckArticleHasImage(string genArtNr, int regiaId, string oeNumber)
        {
            // The demo flag becomes 1 or 0 so it can be compared with the IsDemo column of
            // UserArticleImages.
            int demo = StaticHelper.Demo ? 1 : 0;
            // Placeholders are bound by position, so genArtNr and regiaId are passed twice, once
            // for each EXISTS. The VehicleArticles check also matches the OE number and ignores
            // the demo flag, and IFNULL makes a null ImageUrl count as an empty one.
            return _sqlConnection.ExecuteScalar<int>(@"SELECT CASE
                  WHEN EXISTS (
                           SELECT 1
                           FROM   VehicleArticles
                           WHERE  GenArtNr = ? AND RegionId = ? AND OENumber = ?
                                  AND IFNULL(ImageUrl, '') <> ''
                       )
                    OR EXISTS (
                           SELECT 1
                           FROM   UserArticleImages
                           WHERE  GenArtNr = ? AND RegionId = ? AND IsDemo = ?
                       ) THEN 1
                  ELSE 0
                END", genArtNr, regiaId, oeNumber, genArtNr, regiaId, demo) == 1;
        }

        public List<ImapGroup> GetGroupsForRegias(string isoCode, List<int> regias)
        {
            // Returns an empty list when no regions are given, which also keeps Aggregate from
            // running on an empty sequence.
            if (!regias.Any())
                return new List<ImapGroup>();
            // isoCode names a column of InterfaceTranslations; it is wrapped in double quotes,
            // with any inner quotes doubled, so SQLite reads it as one identifier, for example de
            // becomes "de".
            var column = "\"" + (isoCode ?? string.Empty).Replace("\"", "\"\"") + "\"";
            // DISTINCT collapses the many articles of a group into one row per group and
            // translation, and the inner joins drop any group without a matching translation row.
            return _sqlConnection.Query<ImapGroup>($@"SELECT Distinct
                  va.imapgroupid as [ImapGroupId],
                  ig.TranslationId as [TranslationId],
                  it.{column} as Translation
                FROM vehiclearticles AS va
                INNER JOIN imapgroups AS ig
                  ON va.imapgroupid = ig.imapgroupid
                INNER JOIN InterfaceTranslations as it on
                    it.InterfaceTranslationId = ig.translationid
                WHERE va.regionid IN 
                  ({regias.Select(i => i.ToString(CultureInfo.InvariantCulture)).Aggregate((s1, s2) => s1 + ", " + s2)})");
        }

        public List<Part> SearchAllParts(int sprachNr, bool onlyBodyParts, string keyword, List<int> regias)
        {
            var args = new List<object>();
            // The selected columns match GetParts, but WHERE 1=1 lets every optional filter below
            // begin with AND no matter which filters apply.
            string query = $@"SELECT
                  va.vehiclearticleid as [VehicleArticleId],
                  va.regionid as [RegionId],
                  va.genartnr as [GenArtNr],
                  va.oenumber as [OeNumber],
                  va.price as [Price],
                  va.isbodypart as [IsBodyPart],
                  va.imapgroupid as [ImapGroupId],
                  va.ImageUrl as [ImageLink],
                  gan.[name] as [Translations],
                  b.quantity as [Quantity],
                  1 as [ArticleFromRequest],
                   CASE 
                        WHEN EXISTS (
                                 SELECT 1
                                 FROM   UserArticleImages
                                 WHERE  GenArtNr         = va.GenArtNr
                                        AND RegionId     = va.regionid
                                        AND IsDemo = 0
                             ) THEN 1
                        ELSE 0
                   END                             AS HasUserImage
                FROM vehiclearticles AS va
                INNER JOIN genericarticlesname AS gan
                  ON va.genartnr = gan.genartnr
                  AND gan.sprachnr = {sprachNr}
                LEFT JOIN basket AS b
                  ON va.regionid = b.regionid
                  AND va.genartnr = b.genartnr
                  AND va.oenumber = b.oenumber
                WHERE 1=1 ";

            if (onlyBodyParts)
            {
                query += " AND va.isbodypart = 1 ";
            }
            // A null or empty keyword adds no text filter. Otherwise the same pattern is bound
            // twice, in placeholder order; for example "brake" becomes %brake% for both the name
            // and the OE number.
            if (!string.IsNullOrEmpty(keyword))
            {
                query += " AND (gan.[name] LIKE ? OR va.oenumber LIKE ?) ";
                args.Add("%" + keyword + "%");
                args.Add("%" + keyword + "%");
            }
            // Unlike GetParts, an empty region list searches all regions instead of returning
            // nothing, and this check keeps Aggregate away from an empty list.
            if (regias.Any())
            {
                query +=
                    $@" AND va.regionid IN 
                  ({regias.Select(i => i.ToString(CultureInfo.InvariantCulture)).Aggregate((s1, s2) => s1 + ", " + s2)}) ";
            }

            return _sqlConnection.Query<Part>(query, args.ToArray());
        }

        public List<Part> SearchAllPartsDemo(int sprachNr, bool onlyBodyParts, string keyword, string selectedVehicle)
        {
            // selectedVehicle is a comma-separated list of vehicle group ids; each piece is
            // trimmed and blank pieces are dropped, so " 12, ,5" yields 12 and 5.
            var vehicleIds = (selectedVehicle ?? string.Empty)
                .Split(',')
                .Select(v => v.Trim())
                .Where(v => v.Length > 0)
                .ToList();
            // Vehicle ids go first in args because their placeholders come before the keyword
            // placeholder in the query.
            var args = new List<object>(vehicleIds);
            // Adds one ? per vehicle id, so two ids give "?, ?" inside the IN list.
            var vehiclePlaceholders = string.Join(", ", vehicleIds.Select(v => "?").ToArray());
            // The join with ImapVehicleImageAreas yields one row per matching area, so DISTINCT
            // removes the repeats. IsBodyPart is derived from BodyParts, HasUserImage counts only
            // demo images, and the basket join uses only demo basket rows. OeNumber and Price come
            // from one UserVehicleArticles row per article and region, taken from a subquery
            // sorted by descending price. PositionTranslation is null when the article number is
            // listed in UniqueGenArtNrs.
            string query = $@"SELECT DISTINCT ganfr.ImapRegionId as [RegionId],
       ganfr.GenArtNr,
       gan.Name                        AS [Translations],
       uva.OeNumber,
       uva.Price as [Price],
       CASE 
            WHEN EXISTS (
                     SELECT 1
                     FROM   BodyParts
                     WHERE  GenArtNr         = gan.GenArtNr
                            AND RegionId     = ganfr.ImapRegionId
                 ) THEN 1
            ELSE 0
       END                             AS IsBodyPart,
    CASE 
                        WHEN EXISTS (
                                 SELECT 1
                                 FROM   UserArticleImages
                                 WHERE  GenArtNr         = gan.GenArtNr
                                        AND RegionId     = ganfr.ImapRegionId
                                        AND IsDemo = 1
                             ) THEN 1
                        ELSE 0
                   END                             AS HasUserImage,
       1 AS [IsDemo],
       b.Quantity as [Quantity],
       (
           SELECT Translation
           FROM   DefaultPositionCrits AS dpc
                  LEFT JOIN KritWertTranslations AS kwt
                       ON  kwt.KritWert = dpc.CritWert
                       AND kwt.KritNr = 100
                       AND SprachNr = {sprachNr}
           WHERE  dpc.RegionId = ganfr.ImapRegionId
            AND NOT EXISTS(
                SELECT 1 FROM UniqueGenArtNrs WHERE GenArtNr = ganfr.GenArtNr
            )
                  LIMIT 1
       ) AS [PositionTranslation]

FROM   GenArtNrForRegions              AS ganfr
       INNER JOIN ImapVehicleImageAreas AS ivia
            ON  ivia.ImapRegionId = ganfr.ImapRegionId
       INNER JOIN GenericArticlesName  AS gan
            ON  gan.GenArtNr = ganfr.GenArtNr
            AND gan.SprachNr = {sprachNr}
       LEFT JOIN basket AS b
            ON ganfr.ImapRegionId = b.regionid
            AND ganfr.genartnr = b.genartnr
            AND b.IsDemo = 1
       LEFT JOIN (
                SELECT *
                FROM   (
                           SELECT *
                           FROM   UserVehicleArticles
                           ORDER BY
                                  Price DESC
                       )
                GROUP BY
                       GenArtNr,
                       RegionId
            )                          AS uva
            ON  ganfr.GenArtNr = uva.GenArtNr
            AND ganfr.ImapRegionId = uva.RegionId
WHERE       ivia.ImapVehicleGroupId IN ({vehiclePlaceholders}) AND
            gan.[name] LIKE ? ";

            // IsBodyPart here refers to the computed column alias, so this filter keeps only
            // articles listed in BodyParts for their region.
            if (onlyBodyParts)
            {
                query += " AND IsBodyPart = 1";
            }
            query += " ORDER BY gan.Name ";
            // The keyword is bound last; a null or empty keyword becomes %%, which matches every
            // non-null name.
            args.Add("%" + keyword + "%");
            return _sqlConnection.Query<Part>(query, args.ToArray());
        }

        public List<Part> GetDemoParts(int sprachNr, List<int> regias, bool onlyBodyParts = false)
        {
            // The demo flag decides which UserArticleImages rows count toward HasUserImage,
            // whereas SearchAllPartsDemo always uses demo images.
            int demo = StaticHelper.Demo ? 1 : 0;

            // No regions means no parts, and the early return also keeps Aggregate from throwing
            // on an empty list.
            if (!regias.Any())
                return new List<Part>();
            // Selects the same columns as SearchAllPartsDemo, but rows are chosen directly by
            // region id, with no image-area join and no DISTINCT; region ids are inlined as in
            // GetParts.
            string query = $@"SELECT ganfr.ImapRegionId as [RegionId],
       ganfr.GenArtNr,
       gan.Name                        AS [Translations],
       uva.OeNumber,
       uva.Price as [Price],
       CASE 

            WHEN EXISTS (
                     SELECT 1
                     FROM   BodyParts
                     WHERE  GenArtNr         = gan.GenArtNr
                            AND RegionId     = ganfr.ImapRegionId
                 ) THEN 1
            ELSE 0
       END                             AS IsBodyPart,
       CASE 
            WHEN EXISTS (
                     SELECT 1
                     FROM   UserArticleImages
                     WHERE  GenArtNr         = gan.GenArtNr
                            AND RegionId     = ganfr.ImapRegionId
                            AND IsDemo       = {demo}
                     ) THEN 1
                ELSE 0
       END                             AS HasUserImage,
       1 AS [IsDemo],
       b.Quantity as [Quantity],
       (
           SELECT Translation
           FROM   DefaultPositionCrits AS dpc
                  LEFT JOIN KritWertTranslations AS kwt
                       ON  kwt.KritWert = dpc.CritWert
                       AND kwt.KritNr = 100
                       AND SprachNr = {sprachNr}
           WHERE  dpc.RegionId = ganfr.ImapRegionId
            AND NOT EXISTS(
                SELECT 1 FROM UniqueGenArtNrs WHERE GenArtNr = ganfr.GenArtNr
            )
                  LIMIT 1
       ) AS [PositionTranslation]
FROM   GenArtNrForRegions              AS ganfr
       INNER JOIN GenericArticlesName  AS gan
            ON  gan.GenArtNr = ganfr.GenArtNr
            AND gan.SprachNr = {sprachNr}
LEFT JOIN basket AS b
            ON ganfr.ImapRegionId = b.regionid
            AND ganfr.genartnr = b.genartnr
            AND b.IsDemo = 1
       LEFT JOIN (
                SELECT *
                FROM   (
                           SELECT *
                           FROM   UserVehicleArticles
                           ORDER BY
                                  Price DESC
                       )
                GROUP BY
                       GenArtNr,
                       RegionId
            )                          AS uva
            ON  ganfr.GenArtNr = uva.GenArtNr
            AND ganfr.ImapRegionId = uva.RegionId
WHERE ganfr.ImapRegionId IN 
                  ({regias.Select(i => i.ToString(CultureInfo.InvariantCulture)).Aggregate((s1, s2) => s1 + ", " + s2)}) ";

            // As in the demo search, this filters on the computed IsBodyPart alias.
            if (onlyBodyParts)
            {
                query += " AND IsBodyPart = 1";
            }
            query += " ORDER BY gan.Name ";
            return _sqlConnection.Query<Part>(query);
        }
    }
}
