/*
 * Keeps shopping basket rows in a local SQLite table, split into a demo set and a non-demo set by
 * an IsDemo column stored as 0 or 1. Each method first turns its bool into that integer. Rows are
 * addressed by region, GenArtNr and OENumber together. GetBasket adds a localized name, a
 * user-image flag and an image link to each row, and the other methods insert, change, delete or
 * clear rows. One connection from the platform ISQLite service is taken at construction and shared
 * by all calls, and no table is created here.
 */
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class BasketRepository : IBasketRepository
    {
        /// <summary>
        /// Set once in the constructor and used by every query; this class never closes it.
        /// </summary>
        private readonly SQLiteConnection _sqlConnection;

        public BasketRepository()
        {
            this._sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
        }

        /// <summary>
        /// A basket row is returned once for each matching VehicleArticles row, so several matching
        /// articles repeat it. The CAST compares GenArtNr as an integer against UserArticleImages.
        /// </summary>
        public List<Model.Basket> GetBasket(bool IsDemo, int sprachNr)
        {
            // The SQL compares IsDemo with an integer, so true becomes 1 and false becomes 0.
            int isDemo = IsDemo ? 1 : 0;
            // The INNER JOIN drops basket rows that have no name for sprachNr. The LEFT JOIN keeps
            // items without a matching article, leaving ImageLink null.
            return this._sqlConnection.Query<Model.Basket>($@"SELECT b.RegionId,
                          b.GenArtNr,
                          b.GenArtName,
                          b.OENumber,
                          b.Price,
                          b.Quantity,
                          b.IsDemo, 
                          gan.name as [GenArtName],
                          CASE 
                            WHEN EXISTS(
                                 SELECT 1
                                 FROM UserArticleImages
                                 WHERE GenArtNr = CAST(b.GenArtNr AS INT) 
                                    AND RegionId = b.Regionid
                                    AND IsDemo = {isDemo}
                             )
                            THEN 1 
                            ELSE 0 
                          END AS [HasUserImage],
                          va.ImageUrl AS [ImageLink]    
                   FROM [Basket] as b 
                   LEFT OUTER JOIN VehicleArticles as va
                        ON va.RegionId = b.RegionId
                        AND va.GenArtNr = b.GenArtNr
                        AND va.OeNumber = b.OENumber
                   INNER JOIN genericarticlesname AS gan
                        ON b.genartnr = gan.genartnr
                        AND gan.sprachnr = {sprachNr}
                   WHERE b.IsDemo = {isDemo}");
        }

        /// <summary>
        /// Nothing here looks for an existing row with the same key, so adding the same item twice
        /// stores two rows.
        /// </summary>
        public void AddToBasket(int RegionId, string GenArtNr, string GenArtName, string OENumber, decimal Price, int Quantity, bool IsDemo)
        {
            int isDemo = IsDemo ? 1 : 0;
            // Price and Quantity are written as quoted literals. The en-US format keeps '.' as the
            // separator, e.g. '12.5'.
            this._sqlConnection.Execute($"INSERT INTO [Basket] ('RegionId','GenArtNr', 'GenArtName', 'OENumber', 'Price', 'Quantity', 'IsDemo') VALUES ({RegionId},?,?,?,'{Price.ToString(new CultureInfo("en-US"))}','{Quantity}',{isDemo})", GenArtNr, GenArtName, OENumber);
        }

        /// <summary>
        /// Only rows matching region, GenArtNr, OENumber and the demo flag change. If none match,
        /// nothing happens and no row is inserted.
        /// </summary>
        public void BasketUpdateQuantityPrice(int RegionId, string GenArtNr, string OENumber, decimal Price, int Quantity, bool IsDemo)
        {
            int isDemo = IsDemo ? 1 : 0;
            this._sqlConnection.Execute($"UPDATE [Basket] SET Price = '{Price.ToString(new CultureInfo("en-US"))}', Quantity = '{Quantity}' WHERE RegionId = {RegionId} AND GenArtNr = ? AND OENumber = ? AND IsDemo = {isDemo}", GenArtNr, OENumber);
        }

        public void BasketUpdateOENumber(int RegionId, string GenArtNr, string OENumber, decimal Price, int Quantity, bool IsDemo)
        {
            int isDemo = IsDemo ? 1 : 0;
            // This matches without OENumber, so every row of this region and GenArtNr gets the new
            // number. The Price and Quantity arguments are not used.
            this._sqlConnection.Execute($"UPDATE [Basket] SET OENumber = ? WHERE RegionId = {RegionId} AND GenArtNr = ? AND IsDemo = {isDemo}", OENumber, GenArtNr);
        }

        /// <summary>
        /// Deletes every row that matches all four keys, and does nothing if none match.
        /// </summary>
        public void RemoveFromBasket(int RegionId, string GenArtNr, string OENumber, bool IsDemo)
        {
            int isDemo = IsDemo ? 1 : 0;
            this._sqlConnection.Execute($"DELETE FROM [Basket] WHERE RegionId = {RegionId} AND GenArtNr = ? AND OENumber = ? AND IsDemo = {isDemo}", GenArtNr, OENumber);
        }

        /// <summary>
        /// Clears only the chosen set, so demo rows survive when the real basket is emptied, and
        /// the other way round.
        /// </summary>
        public void EmptyBasket(bool IsDemo)
        {
            int isDemo = IsDemo ? 1 : 0;
            this._sqlConnection.Execute($"DELETE FROM [Basket] WHERE IsDemo = {isDemo}");
        }
    }
}
