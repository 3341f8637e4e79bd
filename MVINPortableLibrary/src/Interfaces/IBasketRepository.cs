/*
 * Contract for a parts basket with a separate demo basket, chosen by the IsDemo flag on each call.
 * RemoveFromBasket picks an entry by region, GenArtNr and OE number. The two update methods take
 * identical arguments: one changes quantity and price, the other the OE number.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IBasketRepository
    {
        List<Basket> GetBasket(bool IsDemo, int sprachNr);
        void AddToBasket(int RegionId, string GenArtNr, string GenArtName, string OENumber, decimal Price, int Quantity, bool IsDemo);
        void BasketUpdateQuantityPrice(int RegionId, string GenArtNr, string OENumber, decimal Price, int Quantity, bool IsDemo);
        void BasketUpdateOENumber(int RegionId, string GenArtNr, string OENumber, decimal Price, int Quantity, bool IsDemo);
        void RemoveFromBasket(int RegionId, string GenArtNr, string OENumber, bool IsDemo);
        void EmptyBasket(bool IsDemo);
    }
}
