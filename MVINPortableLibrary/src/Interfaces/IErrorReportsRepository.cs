/*
 * Contract storing error reports without a user id and listing all stored ones.
 */
using MVINPortableLibrary.Model;
using System.Collections.Generic;

namespace MVINPortableLibrary.Interfaces
{
    public interface IErrorReportsRepository
    {
        void ReportError(ErrorReport error);
        List<ErrorReport> GetAll();
    }
}
