/*
 * Shows the current user's profile for editing and saves the changes. OnCreate wires the submit
 * button, fills the form from StaticHelper.CurrentUser with the email locked, and sets translated
 * labels. Submitting maps the checked radio button to a title number, builds a User from the form
 * plus the stored identity fields, saves it locally and, when online, through UserServices, then
 * opens SettingsActivity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MVINPortableLibrary.Helpers;
using Android.Graphics;
using Android.Views;
using MVINPortableLibrary.Services;
using MVINPortableLibrary.Model;
using MVINAndroid.Helpers;
using Environment = System.Environment;

namespace MVINAndroid.Activity
{
    /// <summary>
    /// With NoHistory the activity is dropped from the back stack once the user leaves it, so it
    /// cannot be returned to with back.
    /// </summary>
    [Activity(NoHistory = true)]
    public class RegistrationActivity : BaseAndroidActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Registration);
            FindViewById<Button>(Resource.Id.btnRegReg).Click += SubmitForm;
            SavedUserInfo();
            SetTranslations();
        }

        private void SavedUserInfo()
        {
            var currentUser = StaticHelper.CurrentUser;
            FindViewById<EditText>(Resource.Id.etRegMail).Enabled = false;
            FindViewById<EditText>(Resource.Id.etRegName).Text = currentUser.FirstName;
            FindViewById<EditText>(Resource.Id.etRegSurname).Text = currentUser.LastName;
            FindViewById<EditText>(Resource.Id.etRegMail).Text = currentUser.Email;
            // Title codes 1, 2 and 3 select the three radio buttons. Any other value leaves none
            // checked. SubmitForm applies the reverse mapping, so both must change together.
            switch (currentUser.Title)
            {
                case 1:
                    FindViewById<RadioButton>(Resource.Id.rbMale).Checked = true;
                    break;
                case 2:
                    FindViewById<RadioButton>(Resource.Id.rbFemale).Checked = true;
                    break;
                case 3:
                    FindViewById<RadioButton>(Resource.Id.rbForeign).Checked = true;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// When there is no current user, back presses are ignored and the user stays on this
        /// screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (StaticHelper.CurrentUser == null)
                return;

            StartActivity(typeof(SettingsActivity));
            Finish();
        }

        private void SubmitForm(object sender, System.EventArgs eventArgs)
        {
            RadioGroup radioGroup = FindViewById<RadioGroup>(Resource.Id.rgDegree);
            // When no button is checked, no view matches the group's checked id and radioButton is
            // null. The null-conditional Id then falls to the default case, so degree stays 0.
            RadioButton radioButton = FindViewById<RadioButton>(radioGroup.CheckedRadioButtonId);
            int degree = 0;
            switch (radioButton?.Id)
            {
                case Resource.Id.rbMale:
                    degree = 1;
                    break;
                case Resource.Id.rbFemale:
                    degree = 2;
                    break;
                case Resource.Id.rbForeign:
                    degree = 3;
                    break;
                default:
                    break;
            }
            var user = StaticHelper.CurrentUser;
            // UserGuid, DeviceId, Email, language and currency are copied from the stored user so
            // the update does not blank fields the form does not show.
            var senduser = new User
            {
                UserGuid = user.UserGuid,
                DeviceId = user.DeviceId,
                Email = user.Email,
                Title = degree,
                FirstName = FindViewById<EditText>(Resource.Id.etRegName).Text,
                LastName = FindViewById<EditText>(Resource.Id.etRegSurname).Text,
                CurrentLanguageId = user.CurrentLanguageId,
                CurrentCurrency = user.CurrentCurrency
            };
            // The local store is always updated, but the server is only updated when online. An
            // offline edit is therefore saved only locally by this code.
            UserRepository.UpdateUser(senduser);           
            if (IsConnectedToInternet)
                UserServices.UpdateUser(senduser);
            StartActivity(typeof(SettingsActivity));
            Finish();
        }

        private void SetTranslations()
        {
            FindViewById<TextView>(Resource.Id.txtRegName).Text = TranslationService.TranslateL("lblime");
            FindViewById<TextView>(Resource.Id.txtRegSurname).Text = TranslationService.TranslateL("lblprezime");
            FindViewById<EditText>(Resource.Id.etRegName).Hint = TranslationService.TranslateL("lblime");
            FindViewById<EditText>(Resource.Id.etRegSurname).Hint = TranslationService.TranslateL("lblprezime");
            FindViewById<TextView>(Resource.Id.rbMale).Text = TranslationService.Translate("rdbMr");
            FindViewById<TextView>(Resource.Id.rbFemale).Text = TranslationService.Translate("rdbMs");
            FindViewById<TextView>(Resource.Id.rbForeign).Text = TranslationService.Translate("rdbMrs");
            FindViewById<TextView>(Resource.Id.btnRegReg).Text = TranslationService.Translate("vavilonsettingssubmitbt");
        }
    }
}
