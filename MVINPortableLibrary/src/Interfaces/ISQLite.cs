/*
 * Contract that supplies a SQLiteConnection from the SQLite library.
 */
using SQLite;

namespace MVINPortableLibrary.Interfaces
{
    public interface ISQLite
    {
        SQLiteConnection GetConnection();
    }
}
