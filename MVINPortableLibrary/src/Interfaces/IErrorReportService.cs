/*
 * Contract sending an error report tied to a user id; it returns nothing.
 */
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Interfaces
{
    public interface IErrorReportService
    {
        void ReportError(string userId, ErrorReport error);
    }
}
