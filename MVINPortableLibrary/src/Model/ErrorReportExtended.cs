/*
 * Extends ErrorReport with RegiaName and ArticleName, two names the base class does not have.
 */
namespace MVINPortableLibrary.Model
{
    public class ErrorReportExtended : ErrorReport
    {
        /// <summary>
        /// Leaves every property at its default.
        /// </summary>
        public ErrorReportExtended()
        {
        }

        /// <summary>
        /// Copies all twelve ErrorReport properties from error and leaves both names null for the
        /// caller to fill; a null error throws NullReferenceException.
        /// </summary>
        public ErrorReportExtended(ErrorReport error)
        {
            VehicleArticleId = error.VehicleArticleId;
            Message = error.Message;
            OeNumber = error.OeNumber;
            Price = error.Price;
            GenArtNr = error.GenArtNr;
            RegiaId = error.RegiaId;
            WrongPrice = error.WrongPrice;
            WrongImage = error.WrongImage;
            WrongOe = error.WrongOe;
            WrongPosition = error.WrongPosition;
            WrongGenArt = error.WrongGenArt;
            ImageUrl = error.ImageUrl;
        }

        public string RegiaName { get; set; }
        public string ArticleName { get; set; }
  	}
}
