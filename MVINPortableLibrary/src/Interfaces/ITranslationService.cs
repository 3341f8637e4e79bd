/*
 * Contract that loads translations for an ISO language code, then offers five string lookups by
 * translation id under different suffixed names.
 */
namespace MVINPortableLibrary.Interfaces
{
    public interface ITranslationService
    {
        void LoadTranslations(string langIso);
        string Translate(string translationId);
        string TranslateL(string translationId);
        string TranslateDot(string translationId);
        string TranslateQ(string translationId);
        string TranslateExcl(string translationId);
    }
}
