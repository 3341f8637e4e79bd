/*
 * Settings screen with two translated buttons that open the language list and the profile form.
 * Back starts the home screen anew and finishes this one, because the NoHistory home screen has
 * already left the back stack once this screen opened.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace MVINAndroid.Activity
{
    [Android.App.Activity(NoHistory = true)]
    public class SettingsActivity : BaseAndroidActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Settings);

            var languageButton = FindViewById<Button>(Resource.Id.btnLanguage);
            languageButton.Text = TranslationService.Translate("btnLanguage");
            languageButton.Click += (sender, e) => StartActivity(typeof(LanguagesActivity));
            var profileButton = FindViewById<Button>(Resource.Id.btnProfile);
            profileButton.Text = TranslationService.Translate("btnProfile");
            profileButton.Click += (sender, e) => StartActivity(typeof(RegistrationActivity));
        }

        public override void OnBackPressed()
        {
            StartActivity(typeof(ImapActivity));
            Finish();
        }
    }
}
