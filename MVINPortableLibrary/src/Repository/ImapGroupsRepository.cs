/*
 * Lists the Imap groups stored in the local database, after the constructor has had sqlite-net
 * create the table for ImapGroup if it is missing.
 */
using Xamarin.Forms;
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;

namespace MVINPortableLibrary.Repository
{
    public class ImapGroupsRepository : IImapGroupsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public ImapGroupsRepository()
        {
            this._sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            this._sqlConnection.CreateTable<ImapGroup>();


        }

        public List<ImapGroup> GetAllGroups()
        {
            // Returns every row without filtering; the query names ImapGroups directly, so this
            // name must match the table that sqlite-net maps ImapGroup to.
            return this._sqlConnection.Query<ImapGroup>("SELECT * FROM [ImapGroups]");
        }
    }
}
