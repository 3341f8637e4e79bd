/*
 * Gives derived repositories a connection from the ISQLite dependency service and has sqlite-net
 * create the table for T before their methods run.
 */
using MVINPortableLibrary.Interfaces;
using SQLite;
using Xamarin.Forms;

namespace MVINPortableLibrary.Repository
{
    public class BaseRepository<T>
    {
        protected readonly SQLiteConnection SqlConnection;


        public BaseRepository()
        {
            SqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            SqlConnection.CreateTable<T>();
        }
    }
}
