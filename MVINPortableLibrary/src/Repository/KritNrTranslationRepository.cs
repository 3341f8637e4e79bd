/*
 * Inserts, lists, looks up and clears KritNr translations keyed by KritNr and SprachNr. The base
 * class supplies the connection and creates the table before any of these methods can run.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Model;
using MVINPortableLibrary.Interfaces;

namespace MVINPortableLibrary.Repository
{
    public class KritNrTranslationRepository : BaseRepository<Core.Model.KritNrTranslation>, IKritNrTranslationRepository
    {
        public void Insert(KritNrTranslation translation)
        {
            // Both keys are written into the SQL text, while the translation text is bound as a
            // parameter.
            SqlConnection.Execute($"INSERT INTO KritNrTranslations (KritNr, SprachNr, Translation) VALUES ({translation.KritNr},{translation.SprachNr},?)", translation.Translation);
        }

        public List<KritNrTranslation> GetAll()
        {
            return SqlConnection.Query<KritNrTranslation>("SELECT * FROM KritNrTranslations");
        }

        public KritNrTranslation GetKritNr(int kritNr, int sprachNr)
        {
            var result = SqlConnection.Query<KritNrTranslation>($"SELECT * FROM KritNrTranslations WHERE KritNr = {kritNr} AND SprachNr = {sprachNr}");
            // First throws InvalidOperationException when no row matches, so callers get an
            // exception rather than null; if there are duplicates, the first row returned is used.
            return result.First();
        }

        public void DeleteAll()
        {
            SqlConnection.Execute("DELETE FROM KritNrTranslations");
        }
    }
}
