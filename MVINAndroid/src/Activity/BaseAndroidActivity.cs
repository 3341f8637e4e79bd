/*
 * Gives every screen the library's services from ObjectFactory, a network check, a button alert
 * and a please-wait dialog. The dialog is built, shown and dismissed only in actions posted to the
 * main looper, so any thread may open it. Posts run in order, so a Finish that follows
 * InitializeLoadingBar closes the bar that call opened.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using MVINPortableLibrary;
using MVINPortableLibrary.Interfaces;

namespace MVINAndroid.Activity
{
    /// <summary>
    /// Base of every screen: the library's services, alerts, the connection check and a loading
    /// bar that may be opened and closed from any thread.
    /// </summary>
    public class BaseAndroidActivity : Android.App.Activity
    {
        /// <summary>
        /// Touched only inside main-looper actions, so all reads and writes happen on one thread.
        /// </summary>
        private ProgressDialog _loadingBar;

        /// <summary>
        /// Each property asks ObjectFactory anew on every access; nothing is kept here.
        /// </summary>
        protected static ITranslationService TranslationService => ObjectFactory.TranslationService;
        protected static IUserRepository UserRepository => ObjectFactory.UserRepository;
        protected static ILanguageRepository LanguageRepository => ObjectFactory.LanguageRepository;
        protected static IUserServices UserServices => ObjectFactory.UserServices;
        protected static ISpinnerRepository SpinnerRepository => ObjectFactory.SpinnerRepository;
        protected static IRequestService RequestService => ObjectFactory.RequestService;
        protected static IUserRequestsRepository UserRequestsRepository => ObjectFactory.UserRequestsRepository;
        protected static IVehicleArticlesRepository VehicleArticlesRepository => ObjectFactory.VehicleArticlesRepository;
        protected static IBasketRepository BasketRepository => ObjectFactory.BasketRepository;
        protected static IImapVehicleImagesRepository ImapVehicleImagesRepository => ObjectFactory.ImapVehicleImagesRepository;
        protected static IImapVehicleImageAreasRepository ImapVehicleImageAreasRepository => ObjectFactory.ImapVehicleImageAreasRepository;

        protected bool IsConnectedToInternet
        {
            get
            {
                var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);
                // Gives false when there is no active network, and also when one exists but isn't
                // connected.
                return connectivityManager.ActiveNetworkInfo?.IsConnected ?? false;
            }
        }

        /// <summary>
        /// Not cancelable, so back or a touch outside can't close it; only its buttons do, and the
        /// Later button appears only when onCancel is given.
        /// </summary>
        protected void Alert(string message, Action onOk, string title, Action onCancel = null)
        {
            var builder = new AlertDialog.Builder(this)
                .SetTitle(title)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton(TranslationService.Translate("btnOk"), (sender, e) => onOk());
            if (onCancel != null)
                builder.SetNegativeButton(TranslationService.Translate("btnLater"), (sender, e) => onCancel());
            builder.Show();
        }

        protected void InitializeLoadingBar(Context context)
        {
            OnMainThread(() =>
            {
                _loadingBar = new ProgressDialog(context);
                _loadingBar.SetMessage(TranslationService.Translate("msgPleaseWait"));
                _loadingBar.SetCancelable(false);
                _loadingBar.Show();
            });
        }

        public override void Finish()
        {
            OnMainThread(() =>
            {
                _loadingBar?.Dismiss();
                _loadingBar = null;
            });
            base.Finish();
        }

        private static void OnMainThread(Action action)
        {
            // Posts even when called on the main thread, so the action is queued there rather than
            // run inline.
            new Handler(Looper.MainLooper).Post(action);
        }
    }
}
