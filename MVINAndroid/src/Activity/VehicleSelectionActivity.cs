/*
 * Lets the user choose how to identify a vehicle, from a list or by manual entry, each translated
 * button opening its own screen. Back starts the home screen again and finishes this one, because
 * the NoHistory home screen is gone from the back stack once this screen opens.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace MVINAndroid.Activity
{
    [Android.App.Activity(NoHistory = true)]
    public class VehicleSelectionActivity : BaseAndroidActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.VehicleSelection);

            var listButton = FindViewById<Button>(Resource.Id.btnListSelection);
            listButton.Text = TranslationService.Translate("btnListSelection");
            listButton.Click += (sender, e) => StartActivity(typeof(ListVehicleSelectionActivity));
            var manualButton = FindViewById<Button>(Resource.Id.btnManualIdentification);
            manualButton.Text = TranslationService.Translate("btnManualIdentification");
            manualButton.Click += (sender, e) => StartActivity(typeof(ManualVehicleIdentificationActivity));
        }

        public override void OnBackPressed()
        {
            StartActivity(typeof(ImapActivity));
            Finish();
        }
    }
}
