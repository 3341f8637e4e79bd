/*
 * Contract submitting an Order, with no result or callback returned.
 */
using Core.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IOrderService
    {
        void SendOrder(Order order);
    }
}
