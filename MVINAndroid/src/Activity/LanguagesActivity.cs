using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Widget;
using Android.App;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;
using Android.Content.PM;

namespace MVINAndroid.Activity
{
    [Android.App.Activity]
    public class LanguagesActivity : BaseAndroidActivity
    {
        /// <summary>
        /// Languages in the same order as the list rows, so a clicked row's position maps back to
        /// its language.
        /// </summary>
        List<Languages> _languages;

        /// <summary>
        /// Looks the view up on every access, so it only works after SetContentView has loaded the
        /// Languages layout.
        /// </summary>
        private ListView LanguagesList
        {
            get { return FindViewById<ListView>(Resource.Id.languageslist); }
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Languages);
            // Runs before the click handler is attached, so the adapter and the checked row exist
            // first.
            GetLanguageList();
            LanguagesList.ItemClick += ChangeLanguage;
        }

        public void GetLanguageList()
        {
            int languageId = UserRepository.GetUser().CurrentLanguageId;
            _languages = LanguageRepository.GetLanguages();
            LanguagesList.Adapter =
                new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItemActivated1,
                    _languages.Select(p => p.Name).ToList());
            // Only ids 1, 4 and 25 check a row, at positions 0 to 2; for example, id 4 checks the
            // second row. Any other id leaves no row checked.
            switch (languageId)
            {
                case 1:
                    LanguagesList.SetItemChecked(0, true);
                    break;
                case 4:
                    LanguagesList.SetItemChecked(1, true);
                    break;
                case 25:
                    LanguagesList.SetItemChecked(2, true);
                    break;
            }

        }

        public void ChangeLanguage(object sender, AdapterView.ItemClickEventArgs e)
        {
            var languageId = _languages[e.Position].LanguageId;
            UserRepository.UpdateCurrentLanguageId(languageId);
            // The ISO code is stored before the translations are loaded, and those translations
            // are loaded from it.
            StaticHelper.CurrentLanguageIso = LanguageRepository.GetLanguageIsoCode(languageId);
            StaticHelper.CurrentLanguageId = languageId;
            TranslationService.LoadTranslations(StaticHelper.CurrentLanguageIso);
            // Starts settings and finishes this screen, so Back from settings does not return
            // here.
            StartActivity(typeof(SettingsActivity));
            Finish();
        }

        public override void OnBackPressed()
        {
            StartActivity(typeof(SettingsActivity));
            Finish();

        }
        
    }
}
