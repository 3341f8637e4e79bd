/*
 * Central factory through which services and units of work obtain repositories, services and units
 * of work by interface. Every property is expression-bodied, so each read constructs a fresh
 * instance and nothing is cached here. State that must survive between calls lives elsewhere. It
 * sits either in static fields of the created types, such as the translation list in
 * TranslationService and the cache in KritNrTranslationUow, or in an instance the caller keeps.
 */
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Repository;
using MVINPortableLibrary.Services;
using MVINPortableLibrary.Uow;

namespace MVINPortableLibrary
{
    public class ObjectFactory
    {
        public static IVehicleSelectionRepository VehicleSelectionRepository => new VehicleSelectionRepository();
        public static IUserRepository UserRepository => new UserRepository();
        public static IImapRegionsRepository ImapRegionsRepository => new ImapRegionsRepository();
        public static IImapVehicleImageAreasRepository ImapVehicleImageAreasRepository => new ImapVehicleImageAreasRepository();
        public static ITranslationsRepository TranslationsRepository => new TranslationsRepository();
        /// <summary>
        /// Each read returns a new instance, but the loaded translations are static and shared. A
        /// LoadTranslations call on one instance therefore serves every instance.
        /// </summary>
        public static ITranslationService TranslationService => new TranslationService();
        public static IImapVehicleImagesRepository ImapVehicleImagesRepository => new ImapVehicleImagesRepository();
        public static IVehicleRegistrationsRepository VehicleRegistrationsRepository => new VehicleRegistrationsRepository();
        public static IVehicleArticlesRepository VehicleArticlesRepository => new VehicleArticlesRepository();
        public static IVehicleSelectionService VehicleSelectionService => new VehicleSelectionService();
        public static IUserServices UserServices => new UserServices();
        public static IRequestService RequestService => new RequestService();
        public static IVehicleRegistrationService VehicleRegistrationService => new VehicleRegistrationService();
        public static IGenericArticlesNameRepository GenericArticlesNameRepository => new GenericArticlesNameRepository();
        public static IGenArtNrForRegionsRepository GenArtNrForRegionsRepository => new GenArtNrForRegionsRepository();
        public static IUserVehicleArticlesRepository UserVehicleArticlesRepository => new UserVehicleArticlesRepository();
        public static IUserLocalPricesService UserLocalPricesService => new UserLocalPricesService();
        public static ILanguageRepository LanguageRepository => new LanguageRepository();
        public static ISpinnerRepository SpinnerRepository => new SpinnerRepository();
        public static IBodyPartsRepository BodyPartsRepository => new BodyPartsRepository();
        public static IDatabaseVersionRepository DatabaseVersionRepository => new DatabaseVersionRepository();
        public static IErrorReportService ErrorReportService => new ErrorReportService();
        public static IErrorReportsRepository ErrorReportsRepository => new ErrorReportsRepository();
        public static IImapGroupsRepository ImapGroupsRepository => new ImapGroupsRepository();
        public static IBasketRepository BasketRepository => new BasketRepository();
        public static IArticleImagesRepository ArticleImagesRepository => new ArticleImagesRepository();
        public static IUserRequestsRepository UserRequestsRepository => new UserRequestsRepository();
        public static IOrderService OrderService => new OrderService();
        /// <summary>
        /// Each read builds a new PartsUow, which reloads all criteria in its constructor. A caller
        /// must keep one instance to use GetPartsForGroup after GetGroupsForRegias, because the
        /// loaded group ids belong to that instance.
        /// </summary>
        public static IPartsUow PartsUow => new PartsUow();
        public static IPartRepository PartRepository => new PartRepository();
        /// <summary>
        /// Used by every PartsUow constructor to load the criteria for the current language.
        /// </summary>
        public static IVehicleArticleCriteriaRepository VehicleArticleCriteriaRepository => new VehicleArticleCriteriaRepository();
        public static IKritNrTranslationRepository KritNrTranslationRepository => new KritNrTranslationRepository();
        public static IKritWertTranslationRepository KritWertTranslationRepository => new KritWertTranslationRepository();
        public static ICurrencyRepository CurrencyRepository => new CurrencyRepository();
        /// <summary>
        /// New instances share one static cache, so position translations are fetched once per
        /// language however many instances exist.
        /// </summary>
        public static IKritNrTranslationUow KritNrTranslationUow => new KritNrTranslationUow();
    }
}
