/*
 * Maps a language number to a two-letter code: 1 gives "de", 25 gives "sr", and any other value
 * falls back to "en".
 */
namespace MVINPortableLibrary.Helpers
{
    public class LanguageHelper
    {
        public static string IsoCode(int sprachNr)
        {
            switch (sprachNr)
            {
                case 1: return "de";
                case 25: return "sr";
            }
            return "en";
        }
    }
}
