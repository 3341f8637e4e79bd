/*
 * Inserts, lists and clears KritWert translations, relying on the base class for the connection
 * and for creating the table.
 */
using System.Collections.Generic;
using Core.Model;
using MVINPortableLibrary.Interfaces;

namespace MVINPortableLibrary.Repository
{
    public class KritWertTranslationRepository : BaseRepository<Core.Model.KritWertTranslation>, IKritWertTranslationRepository
    {
        public void Insert(KritWertTranslation translation)
        {
            // KritWert and the translation text are bound as parameters, while KritNr and SprachNr
            // are written into the SQL text.
            SqlConnection.Execute($"INSERT INTO KritWertTranslations (KritNr,KritWert,Translation,SprachNr) VALUES ({translation.KritNr},?,?,{translation.SprachNr})", translation.KritWert, translation.Translation);
        }

        public void DeleteAll()
        {
            // Removes every translation regardless of KritNr or language.
            SqlConnection.Execute("DELETE FROM KritWertTranslations");
        }

        public List<KritWertTranslation> GetAll()
        {
            return SqlConnection.Query<KritWertTranslation>("SELECT * FROM KritWertTranslations");
        }
    }
}
