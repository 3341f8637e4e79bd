/*
 * Writes error reports to a local SQLite ErrorReports table and reads them all back. The
 * constructor takes the shared connection and ensures the table exists before any insert.
 */
using Xamarin.Forms;
using System.Collections.Generic;
using System;
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;
using SQLite;

namespace MVINPortableLibrary.Repository
{
    public class ErrorReportsRepository : IErrorReportsRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public ErrorReportsRepository()
        {
            this._sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            // Creates the table only when it is missing, so existing reports are kept.
            this._sqlConnection.CreateTable<ErrorReport>();
        }

        public void ReportError(ErrorReport error)
        {
            // The bool flags are written as 0/1. The text fields, including Price, are bound as
            // parameters.
            _sqlConnection.Execute(
                   $"INSERT INTO ErrorReports (VehicleArticleId, Message, GenArtNr, RegiaId, Price, OeNumber, ImageUrl, WrongOe, WrongGenArt, WrongPosition, WrongPrice, WrongImage) " +
                   $"VALUES ({error.VehicleArticleId}, ?, {error.GenArtNr}, {error.RegiaId}, ?, ?, ?," +
                   $"{Convert.ToInt32(error.WrongOe)},{Convert.ToInt32(error.WrongGenArt)},{Convert.ToInt32(error.WrongPosition)},{Convert.ToInt32(error.WrongPrice)},{Convert.ToInt32(error.WrongImage)})",
                   error.Message, error.Price, error.OeNumber, error.ImageUrl);
        }

        public List<ErrorReport> GetAll()
        {
            // Returns every stored report, or an empty list when there are none.
            return _sqlConnection.Query<ErrorReport>("SELECT * FROM ErrorReports");
        }
    }
}
