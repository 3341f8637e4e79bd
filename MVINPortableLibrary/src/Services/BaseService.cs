using System;
using Microsoft.WindowsAzure.MobileServices;
using System.Threading.Tasks;
using MVINPortableLibrary.Helpers;

namespace MVINPortableLibrary.Services
{
    public class BaseService
    {

        public static MobileServiceClient MobileService =
                new MobileServiceClient(
                        Environment.GetEnvironmentVariable("MVIN_BACKEND_URL") ?? "http://parts-backend.example/");
        /// <summary>
        /// Catches all exceptions from code - framework and UI
        /// </summary>
        public static Action CatchCallback;
        /// <summary>
        /// Runs Task and handles exceptions
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="task"></param>
        /// <returns></returns>
        public async Task<T> SafeRun<T>(Task<T> task)
        {
            T item = default(T);
            try
            {
                item = await task;

            }
            catch (Exception)
            {
                CatchCallback();
            }
            return item;
            
        }


    }
}
