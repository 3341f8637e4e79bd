/*
 * Caches the translation of criterion number 100 for each language in a static dictionary shared
 * by all instances. The repository is therefore queried only once per language.
 */
using System.Collections.Generic;
using MVINPortableLibrary.Interfaces;

namespace MVINPortableLibrary.Uow
{
    public class KritNrTranslationUow : IKritNrTranslationUow
    {
        private static Dictionary<string, string> _cached;

        public KritNrTranslationUow()
        {
            if (_cached == null)
                _cached = new Dictionary<string, string>();
        }

        /// <summary>
        /// Method that gives translation to working front.
        /// </summary>
        public string PositionTranslation(int sprachNr)
        {
            // sprachNr 4 gives the key "100_4", and entries stay for the life of the process.
            var cachedKey = $"{100}_{sprachNr}";
            if (!_cached.ContainsKey(cachedKey))
                _cached.Add(cachedKey, ObjectFactory.KritNrTranslationRepository.GetKritNr(100, sprachNr).Translation);
            return _cached[cachedKey];
        }

    }
}
