/*
 * Contract listing all ImapGroup records, with no filter arguments.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IImapGroupsRepository
    {
        List<ImapGroup> GetAllGroups();
    }
}
