/*
 * Stores criteria rows for vehicle articles in VehicleArticleCriterias and returns them with
 * criterion names and values translated into a chosen language. Rows can be inserted one at a
 * time, read raw, or cleared all at once.
 */
using System;
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;
using SQLite;
using Xamarin.Forms;
using Core.Model;

namespace MVINPortableLibrary.Repository
{
    public class VehicleArticleCriteriaRepository : IVehicleArticleCriteriaRepository
    {
        private readonly SQLiteConnection _sqlConnection;

        public VehicleArticleCriteriaRepository()
        {
            _sqlConnection = DependencyService.Get<ISQLite>().GetConnection();
            _sqlConnection.CreateTable<Criteria>();
        }

        public List<Criteria> GetAll()
        {
            return _sqlConnection.Query<Criteria>("SELECT * FROM [VehicleArticleCriterias]");
        }

        public void Insert(Criteria criteria)
        {
            // All four values are bound as parameters in column order.
            _sqlConnection.Execute(
                "INSERT INTO VehicleArticleCriterias (VehicleArticleId, Type, KritNr, KritWert) VALUES (?,?,?,?)",
                criteria.VehicleArticleId, criteria.Type, criteria.KritNr, criteria.KritWert);
        }

        public void DeleteAll()
        {
            // Removes every criterion row in one statement.
            _sqlConnection.Execute("DELETE FROM VehicleArticleCriterias");
        }

        public List<Criteria> GetCriterias(int sprachNr)
        {
            // The inner join drops criteria whose number has no translation in that language,
            // while the left join keeps rows whose value has none and leaves KritWertTranslation
            // null.
            return
                _sqlConnection.Query<Criteria>(
                    $@"SELECT vac.VehicleArticleId,
       vac.Type,
       vac.KritNr,
       vac.KritWert,
       knt.Translation                 AS[KritNrTranslation],
       kwt.Translation                 AS[KritWertTranslation]
FROM   VehicleArticleCriterias         AS vac
       INNER JOIN KritNrTranslations   AS knt
            ON  knt.KritNr = vac.KritNr
            AND knt.SprachNr = {sprachNr}
       LEFT JOIN KritWertTranslations  AS kwt
            ON  kwt.KritNr = vac.KritNr
            AND kwt.KritWert = vac.KritWert
            AND kwt.SprachNr = {sprachNr} ");
        }
    }
}
