/*
 * Posts an order to /Api/Order/Insert as an XML body on a thread-pool thread. It neither waits for
 * nor returns the reply, and callers cannot await the async void method.
 */
using System.Threading.Tasks;
using Core.Helpers;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Interfaces;

namespace MVINPortableLibrary.Services
{
    public class OrderService : BaseService, IOrderService
    {

        public async void SendOrder(Core.Model.Order order)
        {

            await Task.Run(() =>
            {
                var client = new MvinConnectClient();
                client.GetMvinResult<string>("/Api/Order/Insert", RequestType.PostType, XmlHelper.Serialize(order));
            });
        }


    }
}
