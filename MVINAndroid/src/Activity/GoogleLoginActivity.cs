/*
 * On a button press, builds a local user from the first Google account on the device: a new GUID,
 * the account name as email, the GCM registration id and the default application language's id.
 * The user is stored locally and sent to the backend only when online. The home screen then opens
 * with a pending-request check flagged; a device with no Google account gets a toast and stays
 * here.
 */
using System;
using System.Linq;
using Android.Accounts;
using Android.App;
using Android.OS;
using Android.Widget;
using Gcm.Client;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;

namespace MVINAndroid.Activity
{
    [Android.App.Activity(NoHistory = true)]
    public class GoogleLoginActivity : BaseAndroidActivity
    {
        /// <summary>
        /// Looked up on each access, so it works only after SetContentView.
        /// </summary>
        Button LoginButton => FindViewById<Button>(Resource.Id.btnGoogleLogin);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.GoogleLogin);
            LoginButton.Text = TranslationService.Translate("btnGoogleLogin");
            LoginButton.Click += SignIn;
        }

        void SignIn(object sender, EventArgs e)
        {
            // When several Google accounts exist, the first one listed is used.
            var account = AccountManager.Get(this).GetAccountsByType("com.google").FirstOrDefault();
            if (account == null)
            {
                Toast.MakeText(this, TranslationService.TranslateDot("msgNoGoogleAccount"), ToastLength.Long).Show();
                return;
            }
            // Without a user MainActivity shows the default language, so the user starts in it.
            var user = new User
            {
                UserGuid = Guid.NewGuid().ToString(),
                Email = account.Name,
                DeviceId = GcmClient.GetRegistrationId(this),
                CurrentLanguageId = LanguageRepository.GetLanguages().First(p => p.LanguageIso == StaticHelper.DefaultApplicationLanguage).LanguageId
            };
            UserRepository.InsertUser(user);
            StaticHelper.CurrentLanguageId = user.CurrentLanguageId;
            if (IsConnectedToInternet)
                UserServices.InsertUser(user, result => true);
            StaticHelper.CheckPending = true;
            StartActivity(typeof(ImapActivity));
            Finish();
        }
    }
}
