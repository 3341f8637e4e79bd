/*
 * Formats prices with group separators and exactly two decimals in the current culture, and splits
 * six-character year strings.
 */
namespace MVINPortableLibrary.Helpers
{
    public static class StringHelper
    {
        public static string FormatPrice(decimal price)
        {
            return price.ToString("#,##0.00");
        }

        /// <summary>
        /// "202103" becomes "2021.03"; null, empty or any other length gives an empty string.
        /// </summary>
        public static string FormatYear(string year)
        {
            if (string.IsNullOrEmpty(year) || year.Length != 6) return "";

            return year.Substring(0, 4) + "." + year.Substring(4);
        }
    }
}
