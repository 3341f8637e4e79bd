/*
 * Contract returning the user database version as a plain integer.
 */
namespace MVINPortableLibrary.Interfaces
{
    public interface IDatabaseVersionRepository
    {
        int GetUserDatabaseVersion();
    }
}
