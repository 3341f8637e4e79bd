/*
 * Lets the user ask for a vehicle to be identified by hand by filling in a form and sending it as
 * a request. OnCreate loads the layout, labels it through TranslationService, and fills the fuel,
 * chassis and drive-type spinners from SpinnerRepository. The button handler checks the three
 * mandatory texts, copies every field plus the current user's id into a ManualRequest, and passes
 * it to RequestService with UserRequestsRepository's callback. It then shows a confirmation whose
 * action opens ImapActivity. Back navigation always returns to VehicleSelectionActivity.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Support.Design.Widget;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;
using MVINPortableLibrary.Services;
using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using MVINAndroid.Helpers;
using Android.Locations;
using Android.Animation;
using Android.Views.InputMethods;
using Org.Json;

namespace MVINAndroid.Activity
{
    [Activity]
    public class ManualVehicleIdentificationActivity : BaseAndroidActivity
    {
        /// <summary>
        /// These properties call FindViewById on every access rather than caching the view, so each
        /// use looks the spinner up again in the current content view, which must already be set.
        /// </summary>
        Spinner ChassisSpinner => FindViewById<Spinner>(Resource.Id.spnChassis);
        Spinner DriveTypesSpinner => FindViewById<Spinner>(Resource.Id.spnDriveTypes);
        Spinner FuelTypesSpinner => FindViewById<Spinner>(Resource.Id.spnFuelTypes);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ManualVehicleIdentification);

            // Both calls depend on SetContentView having run first, since every FindViewById here
            // resolves against that layout.
            SetTranslations();
            LoadSpinners();
            var identifyVehicleManualButton = FindViewById<Button>(Resource.Id.btnIdentifyVehicleManual);
            identifyVehicleManualButton.Click += IdentifyVehicleManually;
        }
        public void IdentifyVehicleManually(object sender, EventArgs e)
        {
            var mandatoryArray = new[]
            {
                FindViewById<EditText>(Resource.Id.etManufacturer).Text,
                FindViewById<EditText>(Resource.Id.etModel).Text,
                FindViewById<EditText>(Resource.Id.etYearOfProduction).Text,
            };
            // Only null or empty text fails, so a field holding just spaces passes. For example,
            // Manufacturer "  ", Model "A4", Year "2010" builds and sends the request.
            if (mandatoryArray.Any(string.IsNullOrEmpty))
            {
                Toast.MakeText(this, TranslationService.Translate("msgnistepopunilisve"), ToastLength.Long).Show();
                return;
            }

            // Spinner values are taken as SelectedItem.ToString(), which for the adapters built
            // below is the translated label text, not the repository TypeId or ChassisId. The
            // request therefore carries display strings in the user's language.
            var manualRequest = new ManualRequest
            {
                VehicleManufacturer = FindViewById<EditText>(Resource.Id.etManufacturer).Text,
                VehicleModel = FindViewById<EditText>(Resource.Id.etModel).Text,
                VehicleConstructionYear = FindViewById<EditText>(Resource.Id.etYearOfProduction).Text,
                FuelType = FindViewById<Spinner>(Resource.Id.spnFuelTypes).SelectedItem.ToString(),
                Chassis = FindViewById<Spinner>(Resource.Id.spnChassis).SelectedItem.ToString(),
                DriveType = FindViewById<Spinner>(Resource.Id.spnDriveTypes).SelectedItem.ToString(),
                NumberofDoors = FindViewById<Spinner>(Resource.Id.spnDoorsNumber).SelectedItem.ToString(),
                Cc = FindViewById<EditText>(Resource.Id.etCc).Text,
                Kw = FindViewById<EditText>(Resource.Id.etKw).Text,
                Cylinders = FindViewById<EditText>(Resource.Id.etCylinders).Text,
                Valves = FindViewById<EditText>(Resource.Id.etValves).Text,
                MotorNumber = FindViewById<EditText>(Resource.Id.etMotorNumbers).Text,
                AdditionalInfo = FindViewById<EditText>(Resource.Id.etAdditionalInfo).Text,
                Message = FindViewById<EditText>(Resource.Id.etInformationText).Text,
                UserId = StaticHelper.CurrentUser.UserGuid
            };

            // The confirmation below is shown as soon as this call returns, not from the callback,
            // so the user sees the same message whatever the callback later reports.
            RequestService.IdentifyVehicleManuallyRequest
              (manualRequest, UserRequestsRepository.InsertedCallBack);

            // Finish after StartActivity removes this form from the back stack, so pressing back
            // in ImapActivity does not return to the filled-in form.
            Alert(TranslationService.TranslateDot("msgReqSend"), () =>
            {
                StartActivity(typeof(ImapActivity));
                Finish();
            }, "MVIN", null);
        }

        public void LoadSpinners()
        {
            GetFuelTypes();
            GetChassis();
            GetDriveTypes();
        }

        /// <summary>
        /// Each repository entry is copied into a new FuelTypes whose TranslationId holds the
        /// translated text rather than the key. Only those strings reach the adapter, so the
        /// spinner position is the only link back to the entry.
        /// </summary>
        public void GetFuelTypes()
        {
            var fuelTypes = SpinnerRepository.GetFuelTypes().Select(type => new FuelTypes
            {
                TypeId = type.TypeId,
                TranslationId = TranslationService.Translate(type.TranslationId)
            }).ToList();

            // The same drop-down item layout is used for both the collapsed spinner and its list
            // entries.
            FuelTypesSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem,
                fuelTypes.Select(p => p.TranslationId).ToList());
        }

        /// <summary>
        /// Builds the same translated-label list as GetFuelTypes, with a loop instead of Select.
        /// The chassis id is kept on the object but never passed to the adapter.
        /// </summary>
        public void GetChassis()
        {
            var supportedChassis = SpinnerRepository.GetChassis();
            var chassis = new List<Chassis>();
            foreach (var support in supportedChassis)
            {
                chassis.Add(new Chassis
                {
                    ChassisId = support.ChassisId,
                    TranslationId = TranslationService.Translate(support.TranslationId)
                });
            }

            ChassisSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem,
                chassis.Select(p => p.TranslationId).ToList());
        }

        /// <summary>
        /// Mirrors GetChassis for drive types. The adapter receives only the translated names, in
        /// repository order.
        /// </summary>
        public void GetDriveTypes()
        {
            var supportedDriveTypes = SpinnerRepository.GetDriveTypes();
            var driveTypes = new List<DriveTypes>();
                foreach (var driveType in supportedDriveTypes)
                {
                driveTypes.Add(new DriveTypes
                {
                    TypeId = driveType.TypeId,
                    TranslationId = TranslationService.Translate(driveType.TranslationId)
                });
                }

            DriveTypesSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem,
                driveTypes.Select(p => p.TranslationId).ToList());
        }

        void SetTranslations()
        {
            // The three fields given SetMandatoryText are exactly the ones IdentifyVehicleManually
            // refuses to send when empty. Keep the two lists in step.
            FindViewById<TextView>(Resource.Id.txtManufacturer)
                .SetMandatoryText(TranslationService.TranslateL("clmnproizvodjacvezivanjevozila"));
            FindViewById<TextView>(Resource.Id.txtModel)
                .SetMandatoryText(TranslationService.TranslateL("lbl_vehicle_model"));
            FindViewById<TextView>(Resource.Id.txtYearOfProduction)
                .SetMandatoryText(TranslationService.TranslateL("godinaproizvodnje"));
            FindViewById<TextView>(Resource.Id.txtFuelTypes).Text = TranslationService.TranslateL("grpvrstagoriva");
            FindViewById<TextView>(Resource.Id.txtCc).Text = TranslationService.TranslateL("lblCubicage");
            FindViewById<TextView>(Resource.Id.txtDriveTypes).Text = TranslationService.TranslateL("vrstapogona");
            FindViewById<TextView>(Resource.Id.txtChassis).Text = TranslationService.TranslateL("vrstakaroserije");
            FindViewById<TextView>(Resource.Id.txtCylinders).Text = TranslationService.TranslateL("cilindara");
            FindViewById<TextView>(Resource.Id.txtValves).Text = TranslationService.TranslateL("ventilapocilindru");
            FindViewById<TextView>(Resource.Id.txtDoorsNumber).Text = TranslationService.TranslateL("lblBrojVrata");
            FindViewById<TextView>(Resource.Id.txtMotorNumbers).Text = TranslationService.TranslateL("txtoznakamotora");
            FindViewById<TextView>(Resource.Id.txtAdditionalInfo).Text = TranslationService.TranslateL("btnpodaciovozilu");
            FindViewById<TextView>(Resource.Id.txtInformationText).Text = TranslationService.TranslateL("lblTekstPoruke");
            FindViewById<TextView>(Resource.Id.btnIdentifyVehicleManual).Text = TranslationService.Translate("btsendrequest");
            FindViewById<EditText>(Resource.Id.etManufacturer).Hint = TranslationService.Translate("clmnproizvodjacvezivanjevozila");
            FindViewById<EditText>(Resource.Id.etModel).Hint = TranslationService.Translate("lbl_vehicle_model");
            FindViewById<EditText>(Resource.Id.etYearOfProduction).Hint = TranslationService.Translate("godinaproizvodnje");
            FindViewById<EditText>(Resource.Id.etCc).Hint = TranslationService.Translate("lblCubicage");
            // This hint is a fixed literal and is not run through TranslationService like the
            // others.
            FindViewById<EditText>(Resource.Id.etKw).Hint = "Kw";
            FindViewById<EditText>(Resource.Id.etCylinders).Hint = TranslationService.Translate("cilindara");
            FindViewById<EditText>(Resource.Id.etValves).Hint = TranslationService.Translate("ventilapocilindru");
            FindViewById<EditText>(Resource.Id.etMotorNumbers).Hint = TranslationService.Translate("txtoznakamotora");
            FindViewById<EditText>(Resource.Id.etAdditionalInfo).Hint = TranslationService.Translate("btnpodaciovozilu");
            FindViewById<EditText>(Resource.Id.etInformationText).Hint = TranslationService.Translate("lblTekstPoruke");
        }
        /// <summary>
        /// The default back behaviour is replaced. VehicleSelectionActivity is started and this
        /// activity finished, whatever screen opened the form.
        /// </summary>
        public override void OnBackPressed()
        {
            StartActivity(typeof(VehicleSelectionActivity));
            Finish();
        }
    }
}
