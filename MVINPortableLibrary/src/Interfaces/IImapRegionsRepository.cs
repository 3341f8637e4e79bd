/*
 * Contract listing all ImapRegions records, with no filter arguments.
 */
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IImapRegionsRepository
    {
        List<ImapRegions> GetAllRegions();
    }
}
