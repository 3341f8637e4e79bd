using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using MVINPortableLibrary.Helpers;

namespace MVINAndroid.Activity
{
    /// <summary>
    /// The home screen. It offers the download of an identified request.
    /// </summary>
    [Android.App.Activity(NoHistory = true)]
    public class ImapActivity : BaseAndroidActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Notifications shows its dialogs on Forms.Context, so it must be this live screen.
            Xamarin.Forms.Forms.Init(this, bundle);
            SetContentView(Resource.Layout.Imap);

            var identifyButton = FindViewById<Button>(Resource.Id.btnIdentifyVehicle);
            identifyButton.Text = TranslationService.Translate("btnIdentifyVehicle");
            identifyButton.Click += (sender, e) => StartActivity(typeof(VehicleSelectionActivity));
            var settingsButton = FindViewById<Button>(Resource.Id.btnSettings);
            settingsButton.Text = TranslationService.Translate("btnSettings");
            settingsButton.Click += (sender, e) => StartActivity(typeof(SettingsActivity));

            if (!string.IsNullOrEmpty(StaticHelper.MessageToShow))
            {
                Alert(StaticHelper.MessageToShow, () => { }, "MVIN");
                StaticHelper.MessageToShow = null;
            }

            if (StaticHelper.CheckPending && IsConnectedToInternet)
                CheckPendingRequests();
            else if (StaticHelper.HasPendingRequest)
                OfferDownload();
        }

        /// <summary>
        /// Asks the backend for the user's requests off the UI thread and stores each changed
        /// status; a request that has just turned to status 2 is offered for download.
        /// </summary>
        void CheckPendingRequests()
        {
            var userId = StaticHelper.CurrentUser.UserGuid;
            Task.Run(() =>
            {
                var stored = UserRequestsRepository.GetAll();
                var changed = UserServices.GetAllRequests(userId)
                    .Where(p => stored.Any(s => s.RequestId == p.RequestId && s.StatusId != p.StatusId))
                    .ToList();
                foreach (var request in changed)
                {
                    UserRequestsRepository.Update(request);
                    if (request.StatusId == 2)
                    {
                        StaticHelper.RequestId = request.RequestId;
                        StaticHelper.HasPendingRequest = true;
                    }
                }
                if (StaticHelper.HasPendingRequest)
                    RunOnUiThread(OfferDownload);
            });
        }

        void OfferDownload()
        {
            new Notifications(this).PendingRequestDialog("MVIN", TranslationService.Translate("msgRequestIdentified"));
        }
    }
}
