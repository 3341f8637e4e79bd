/*
 * Startup activity: it initialises Xamarin.Forms and GCM, then sends the user on. A stored
 * database version different from 184 sends them to DatabaseUpdateActivity, a missing user to
 * GoogleLoginActivity, and anything else to ImapActivity after translations load.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Gcm.Client;
using MVINAndroid.Services;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;
using static MVINPortableLibrary.ObjectFactory;
using static MVINPortableLibrary.Helpers.StaticHelper;
using static Xamarin.Forms.Forms;

namespace MVINAndroid.Activity
{
    [Android.App.Activity(MainLauncher = true, Icon = "@drawable/icon")]
    public class MainActivity : BaseAndroidActivity
    {
        public static MainActivity Instance;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle); Init(this, bundle);
            RegisterWithGcm();
            // Any mismatch, older or newer, leads to the update screen before a user or
            // translations are loaded.
            CurrentDBVersion = 184;
            UserDBVersion = DatabaseVersionRepository.GetUserDatabaseVersion();
            if (CurrentDBVersion != UserDBVersion)
            {
                StartActivity(typeof(DatabaseUpdateActivity));
                Finish();
                return;
            }

            MAGVersion = true;

            var user = CurrentUser;
            // With no user, language id 0 is used.
            CurrentLanguageId = user?.CurrentLanguageId ?? 0;
            var languageIsoCode = LanguageRepository.GetLanguageIsoCode(user?.CurrentLanguageId ?? 0);
            // Falls back to DefaultApplicationLanguage when no ISO code is found for the language.
            TranslationService.LoadTranslations(!string.IsNullOrEmpty(languageIsoCode) ? languageIsoCode : DefaultApplicationLanguage);

            if (user == null)
            {
                StartActivity(typeof(GoogleLoginActivity));
                Finish();
                return;
            }
            // CheckPending is set to the opposite of HasPendingRequest.
            CheckPending = !HasPendingRequest;
            StartActivity(typeof(ImapActivity));
            Finish();
        }
        void RegisterWithGcm()
        {
            GcmClient.CheckDevice(this);
            GcmClient.CheckManifest(this);
            GcmClient.Register(this, "YOUR_GCM_SENDER_ID");
        }
    }
}
