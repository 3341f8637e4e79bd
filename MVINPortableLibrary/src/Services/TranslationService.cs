/*
 * Looks up interface texts by id from a list held in a static field. All instances share whatever
 * the last LoadTranslations call loaded.
 */
using MVINPortableLibrary.Interfaces;
using System.Collections.Generic;
using System.Linq;
using MVINPortableLibrary.Model;
using MVINPortableLibrary.Repository;

namespace MVINPortableLibrary.Services
{
    public class TranslationService : ITranslationService
    {
        private static List<Translations> _translations;
 
        /// <summary>
        /// Must run before any Translate call. Until then the list is null and Any throws
        /// ArgumentNullException.
        /// </summary>
        public void LoadTranslations(string langId)
        {
            var repo = new TranslationsRepository();
            _translations = repo.GetAllTranslations(langId);
        }

        public string Translate(string translationId)
        {
            // Unknown ids return "[?]", and when ids are duplicated the first match wins.
            return _translations.Any(p => p.InterfaceTranslationId == translationId) ? _translations.FirstOrDefault(p => p.InterfaceTranslationId == translationId)?.Translation : "[?]";
        }

        public string TranslateL(string translationId)
        {
            // A text "Name" becomes "Name: ", and a missing id gives "[?]: ".
            return Translate(translationId) + ": ";
        }

        public string TranslateDot(string translationId)
        {
            return Translate(translationId) + ".";
        }

        public string TranslateQ(string translationId)
        {
            return Translate(translationId) + "?";
        }

        public string TranslateExcl(string translationId)
        {
            return Translate(translationId) + "!";
        }
    }
}
