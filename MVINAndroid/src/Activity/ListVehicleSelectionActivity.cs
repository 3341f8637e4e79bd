/*
 * Walks the user through picking a vehicle in stages. The first screen takes fuel, year, chassis
 * and door count. Lists then offer a manufacturer, a model and finally an engine, each loaded by
 * VehicleSelectionService. The single _selectionState value decides which stage a list tap handles
 * and how Back rewinds: ListItemClick moves it forward by one and OnBackPressed moves it back by
 * one, so the enum order must match the stage order. Each loaded list has a filtered copy that the
 * search box narrows, and taps index whichever copy is on screen. Choosing an engine sends an
 * identification request and then moves on to ImapActivity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.Content;
using Android.Text;
using Android.Views;
using Android.Widget;
using Core.Model;
using MVINPortableLibrary.Helpers;
using MVINPortableLibrary.Model;
using Android.OS;
using MVINAndroid.Services;
using System.Linq;
using static MVINPortableLibrary.ObjectFactory;
using static Android.Widget.Toast;

namespace MVINAndroid.Activity
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack. The listed configuration changes stop
    /// rotation from recreating it, so the cached lists and current stage survive a screen turn.
    /// </summary>
    [Android.App.Activity(NoHistory = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class ListVehicleSelectionActivity : BaseAndroidActivity
    {
        List<VehicleManufacturer> _vehicleManufacturers;
        /// <summary>
        /// Filtered copies stay null until the search box is used. Null means "show the full list",
        /// and taps fall back to the full list through the ?? checks.
        /// </summary>
        List<VehicleManufacturer> _filteredVehicleManufacturers;
        List<VehicleModel> _vehicleModels;
        List<VehicleModel> _filteredVehicleModels;
        List<Core.Model.Vehicle> _vehicleMotors;
        List<Core.Model.Vehicle> _filteredVehicleMotors;
        /// <summary>
        /// These static fields are shared by every instance of the activity and keep their values
        /// after it finishes.
        /// </summary>
        static string _vehicleYear;
        /// <summary>
        /// Holds 2 when the diesel radio button is checked and 1 otherwise; MotorsAdapter reads the
        /// same "2" code back from each vehicle.
        /// </summary>
        static short _fuelType;
        static ListVehicleSelectionState _selectionState;
        string _selectedChassis;
        string _selectedManufacturer;
        string _selectedModel;
        string _selectedNumberOfDoors;
        /// <summary>
        /// -1 means no chassis restriction, matching the leading "all" entry that GetChassis puts
        /// at spinner position 0.
        /// </summary>
        int _selectedChassisId;
        /// <summary>
        /// Counter read only by CheckDownloadFinish.
        /// </summary>
        int _finished;
        /// <summary>
        /// Calls the repository on every access rather than holding a list of its own.
        /// </summary>
        List<Chassis> Chassis => SpinnerRepository.GetChassis();
        /// <summary>
        /// These view properties look the view up on every access, so they resolve against
        /// whichever layout is currently set, and FindViewById returns null when the id is not in
        /// it.
        /// </summary>
        EditText SearchFilter => FindViewById<EditText>(Resource.Id.search_filter);
        ListView VehicleSelectionListView => FindViewById<ListView>(Resource.Id.vehicle_selection);
        Spinner ChassisSpinner => FindViewById<Spinner>(Resource.Id.chassis_spinner);
        Spinner NumberOfDoors => FindViewById<Spinner>(Resource.Id.number_of_doors);
        TextView NoResults => FindViewById<TextView>(Resource.Id.no_results_selection);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Starts with no chassis restriction until the spinner reports a choice.
            _selectedChassisId = -1;
            SetContentView(Resource.Layout.SearchVehicle);

            FindViewById<Button>(Resource.Id.next_button).Click += SelectManufacturer;

            // The first stage; OnBackPressed in this state leaves the activity.
            _selectionState = ListVehicleSelectionState.FuelYearSelection;
            GetChassis();
            SetTranslations();
        }

        /// <summary>
        /// Reads the first screen's inputs, validates the year, swaps to the list layout and starts
        /// the manufacturer load. The inputs must be read before the layout changes, because
        /// SetContentView replaces those views.
        /// </summary>
        void SelectManufacturer(object sender, EventArgs e)
        {
            _vehicleYear = FindViewById<EditText>(Resource.Id.year_field).Text;
            _fuelType = FindViewById<RadioButton>(Resource.Id.diesel_button).Checked ? (short)2 : (short)1;
            _selectedChassis = ChassisSpinner.SelectedItem.ToString();
            _selectedNumberOfDoors = NumberOfDoors.SelectedItem.ToString();

            if (string.IsNullOrEmpty(_vehicleYear))
            {
                MakeText(this, TranslationService.TranslateDot("lblEmptyYear"), ToastLength.Short).Show();
                return;
            }
            // Accepts only years from fifty years back up to the current year. If the current year
            // is Y, the range is Y-50 through Y and anything else shows the range in a toast.
            if (Convert.ToInt32(_vehicleYear) < DateTime.Now.AddYears(-50).Year || Convert.ToInt32(_vehicleYear) > DateTime.Now.Year)
            {
                MakeText(this, string.Format(TranslationService.TranslateDot("lblBadYear"), DateTime.Now.AddYears(-50).Year, DateTime.Now.Year), ToastLength.Short).Show();
                return;
            }

            // From here on, FindViewById resolves against the list layout, and the first-screen
            // views are gone.
            SetContentView(Resource.Layout.ListVehicleSelection);
            var loadingSpinner = (LinearLayout)FindViewById(Resource.Id.loadingspinner);

            FindViewById<TextView>(Resource.Id.selection_helper_txt).Text = TranslationService.TranslateL("msgizaberiteproizvodjaca");
            FindViewById<TextView>(Resource.Id.no_results_selection).Text = TranslationService.Translate("msgnemarezultata");
            FindViewById<TextView>(Resource.Id.selection_text_view).Visibility = ViewStates.Gone;
            loadingSpinner.Visibility = ViewStates.Visible;

            VehicleSelectionService.LoadManufacturers(Convert.ToInt32(_vehicleYear), _selectedChassisId, _fuelType, (list) =>
            {
                // The service hands back the list through a callback, and UI changes are
                // marshalled onto the UI thread.
                RunOnUiThread(() =>
                {
                _vehicleManufacturers = list;
                // Clears any old filter so taps index the freshly loaded full list.
                _filteredVehicleManufacturers = null;

                VehicleSelectionListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _vehicleManufacturers.Select(p => p.Name).ToList());
                // One click handler serves every list stage; it dispatches on _selectionState.
                VehicleSelectionListView.ItemClick += ListItemClick;

                // The state moves to ManufacturerSelection only once the list is on screen.
                _selectionState = ListVehicleSelectionState.ManufacturerSelection;

                loadingSpinner.Visibility = ViewStates.Gone;

                SearchFilter.Visibility = ViewStates.Visible;
                SearchFilter.RequestFocus();
                // Each stage adds its own AfterTextChanged handler. The state checks in
                // FilterManufacturers and FilterModels make a stage's handler do nothing once the
                // state has moved on.
                SearchFilter.AfterTextChanged += (a, b) => { FilterManufacturers(SearchFilter.Text); };
                SearchFilter.Hint = TranslationService.Translate("vavilonmenulinksearch");

                });
                return true;
            });
        }

        /// <summary>
        /// Handles a tap according to the current stage, then moves the state forward by one at the
        /// end. That step runs right after the load request is made, not when its result arrives.
        /// </summary>
        void ListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var loadingSpinner = (LinearLayout)FindViewById(Resource.Id.loadingspinner);
            loadingSpinner.Visibility = ViewStates.Visible;

            switch (_selectionState)
            {
                case ListVehicleSelectionState.ManufacturerSelection:
                    FindViewById<TextView>(Resource.Id.selection_helper_txt).Text = TranslationService.TranslateL("lblizaberitemodel");
                    FindViewById<TextView>(Resource.Id.no_results_selection).Text = TranslationService.Translate("msgnemarezultata");

                    SearchFilter.Visibility = ViewStates.Gone;

                    // The tapped position refers to the list on screen. If a search left 2 of 30
                    // manufacturers, position 1 is the second filtered entry, not the second
                    // overall.
                    var listManufacturer = _filteredVehicleManufacturers ?? _vehicleManufacturers;
                    _selectedManufacturer = listManufacturer[e.Position].Name;
                    FindViewById<TextView>(Resource.Id.selection_text_view).Visibility = ViewStates.Visible;
                    FindViewById<TextView>(Resource.Id.selection_text_view).Text = _selectedManufacturer;

                    // Models are queried by manufacturer id together with the year, chassis, fuel
                    // and language already chosen.
                    VehicleSelectionService.LoadModels(listManufacturer[e.Position].VehicleManufacturerId, Convert.ToInt32(_vehicleYear), _selectedChassisId, _fuelType, StaticHelper.CurrentUser.CurrentLanguageId, (list) =>
                    {
                        RunOnUiThread(() =>
                        {
                        _vehicleModels = list;

                        // Each row shows the model name, a line break, then the formatted from-to
                        // years.
                        VehicleSelectionListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _vehicleModels.Select(p => p.Name + "\n" + StringHelper.FormatYear(p.FromYear.ToString()) + "-" + StringHelper.FormatYear(p.ToYear.ToString())).ToList());

                        loadingSpinner.Visibility = ViewStates.Gone;

                        SearchFilter.Visibility = ViewStates.Visible;
                        SearchFilter.RequestFocus();
                        SearchFilter.AfterTextChanged += (a, b) => { FilterModels(SearchFilter.Text); };
                        // Clearing the box after the new handler is wired raises AfterTextChanged,
                        // so the previous stage's keyword does not carry over.
                        SearchFilter.Text = "";
                        SearchFilter.Hint = TranslationService.Translate("vavilonmenulinksearch");

                        });
                        return true;
                    });
                    break;

                case ListVehicleSelectionState.ModelSelection:
                    FindViewById<TextView>(Resource.Id.selection_helper_txt).Text = TranslationService.TranslateL("lblizaberiteprvovozilo");
                    FindViewById<TextView>(Resource.Id.no_results_selection).Text = TranslationService.Translate("msgnemarezultata");

                    SearchFilter.Visibility = ViewStates.Gone;

                    var listModels = _filteredVehicleModels ?? _vehicleModels;
                    _selectedModel = listModels[e.Position].Name;
                    FindViewById<TextView>(Resource.Id.selection_text_view).Visibility = ViewStates.Visible;
                    FindViewById<TextView>(Resource.Id.selection_text_view).Text = _selectedModel;

                    VehicleSelectionService.LoadVehicles(listModels[e.Position].VehicleModelId, _fuelType, Convert.ToInt32(_vehicleYear), StaticHelper.CurrentUser.CurrentLanguageId, (list) =>
                    {
                        RunOnUiThread(() =>
                        {
                        _vehicleMotors = list;
                        // Engine rows need several fields each, so they use MotorsAdapter instead
                        // of a plain string adapter.
                        VehicleSelectionListView.Adapter = new MotorsAdapter(this, list);

                        loadingSpinner.Visibility = ViewStates.Gone;
                        SearchFilter.Visibility = ViewStates.Visible;
                        SearchFilter.RequestFocus();
                        SearchFilter.AfterTextChanged += (a, b) => { FilterMotors(SearchFilter.Text); };
                        SearchFilter.Text = "";
                        SearchFilter.Hint = TranslationService.Translate("vavilonmenulinksearch");
                        });
                        return true;
                    });
                    break;

                case ListVehicleSelectionState.MotorSelection:
                    var listMotors = _filteredVehicleMotors ?? _vehicleMotors;
                    // VehicleTypeId of the tapped engine is the identifier sent with the request.
                    int vehicleIdentifier = listMotors[e.Position].VehicleTypeId;

                    // The chassis and door values sent are the spinners' display strings read in
                    // SelectManufacturer, not ids.
                    RequestService.IdentifyTecDocRequest(vehicleIdentifier, StaticHelper.CurrentUser.UserGuid, _selectedChassis, _selectedNumberOfDoors, UserRequestsRepository.InsertedCallBack);
                    // When the alert is confirmed, it opens ImapActivity and finishes this
                    // activity.
                    Alert(TranslationService.TranslateDot("msgReqSend"), () =>
                    {
                        StartActivity(typeof(ImapActivity));
                        Finish();
                    }, "MVIN");
                    SearchFilter.Text = "";
                    SearchFilter.Visibility = ViewStates.Gone;
                    break;
            }

            // Advances to the next stage, relying on the enum order FuelYearSelection,
            // ManufacturerSelection, ModelSelection, MotorSelection.
            _selectionState += 1;
        }

        /// <summary>
        /// Counts calls and shows the sent-request alert from the second call onward, leaving for
        /// ImapActivity when it is confirmed.
        /// </summary>
        void CheckDownloadFinish()
        {
            _finished++;
            if (_finished > 1)
            {
                Alert(TranslationService.TranslateDot("msgReqSend"), () =>
                {
                    StartActivity(typeof(ImapActivity));
                    Finish();
                }, "MVIN");
            }
        }

        /// <summary>
        /// Binds the engine list to rows of the TypeMotorList layout, using the position as the
        /// item id.
        /// </summary>
        public class MotorsAdapter : BaseAdapter<Core.Model.Vehicle>
        {
            private readonly List<Core.Model.Vehicle> _items;
            private readonly Android.App.Activity _context;

            public MotorsAdapter(Android.App.Activity context, List<Core.Model.Vehicle> items) : base()
            {
                _context = context;
                _items = items;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override Core.Model.Vehicle this[int position] => _items[position];

            public override int Count => _items.Count;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var item = _items[position];

                // Reuses a holder stored in a recycled view's Tag when one is there; otherwise a
                // new row is inflated and its child views looked up.
                var holder = convertView?.Tag as ViewHolder;

                var view = convertView;
                if (holder == null)
                {
                    view = _context.LayoutInflater.Inflate(Resource.Layout.TypeMotorList, null);
                    holder = new ViewHolder
                    {
                        TvMotorName = view.FindViewById<TextView>(Resource.Id.motors_name),
                        TvYears = view.FindViewById<TextView>(Resource.Id.motors_years),
                        TvTechSpecs = view.FindViewById<TextView>(Resource.Id.motors_tech_specs),
                        TvFuel = view.FindViewById<TextView>(Resource.Id.motors_fuel),
                    };
                }

                holder.TvMotorName.Text = item.VehicleTypeName;
                holder.TvYears.Text = StringHelper.FormatYear(item.FromYear.ToString()) + "-" + StringHelper.FormatYear(item.ToYear.ToString());
                // Builds one HTML line of bold translated labels, each followed by its value for
                // cubic capacity, kilowatts and horsepower, which Html.FromHtml turns into styled
                // text.
                holder.TvTechSpecs.TextFormatted = Android.Text.Html.FromHtml(
                    $"<b> {TranslationService.TranslateL("clmnccmvezivanjevozila")}</b> {item.CubicCapacity}" +
                    $"<b> {TranslationService.TranslateL("clnkwuporediveze")}</b> {item.Kilowatts}" +
                    $"<b> {TranslationService.TranslateL("clmnksvezivanjevozila")}</b> {item.HorsePower}");
                // A fuel value of "2" gets the diesel label and any other value the petrol label,
                // matching the 2/1 code set in SelectManufacturer.
                holder.TvFuel.Text = TranslationService.Translate((item.Fuel == "2") ? "rdbdizel" : "rdbbenzin");

                return view;
            }

            /// <summary>
            /// Derives from Java.Lang.Object because View.Tag holds only Java objects.
            /// </summary>
            private class ViewHolder : Java.Lang.Object
            {
                public TextView TvMotorName { get; set; }
                public TextView TvYears { get; set; }
                public TextView TvTechSpecs { get; set; }
                public TextView TvFuel { get; set; }
            }
        }

        /// <summary>
        /// Narrows the manufacturer list by a case-insensitive substring match on the name. For
        /// example, "bm" matches "BMW". The method acts only in the manufacturer stage.
        /// </summary>
        void FilterManufacturers(string keyword)
        {
            if (_selectionState != ListVehicleSelectionState.ManufacturerSelection)
            {
                return;
            }
            // A null or empty keyword makes the filtered field point at the full list itself, so
            // later taps index the full list.
            _filteredVehicleManufacturers = string.IsNullOrEmpty(keyword) ? _vehicleManufacturers : _vehicleManufacturers.Where(p => p.Name.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            // An empty result hides the list and shows the no-results text instead.
            if (_filteredVehicleManufacturers.Count == 0)
            {
                VehicleSelectionListView.Visibility = ViewStates.Gone;
                NoResults.Visibility = ViewStates.Visible;
            }
            else
            {
                VehicleSelectionListView.Visibility = ViewStates.Visible;
                NoResults.Visibility = ViewStates.Gone;
            }
            // The adapter is rebuilt from the filtered names on every text change.
            VehicleSelectionListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _filteredVehicleManufacturers.Select(p => p.Name).ToList());
        }

        void FilterModels(string keyword)
        {
            if (_selectionState != ListVehicleSelectionState.ModelSelection)
            {
                return;
            }
            // Same matching as for manufacturers, applied to the model name only, not the years
            // shown in the row.
            _filteredVehicleModels = string.IsNullOrEmpty(keyword) ? _vehicleModels : _vehicleModels.Where(p => p.Name.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (_filteredVehicleModels.Count == 0)
            {
                VehicleSelectionListView.Visibility = ViewStates.Gone;
                NoResults.Visibility = ViewStates.Visible;
            }
            else
            {
                VehicleSelectionListView.Visibility = ViewStates.Visible;
                NoResults.Visibility = ViewStates.Gone;
            }
            VehicleSelectionListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _filteredVehicleModels.Select(p => p.Name + "\n" + StringHelper.FormatYear(p.FromYear.ToString()) + "-" + StringHelper.FormatYear(p.ToYear.ToString())).ToList());
        }

        /// <summary>
        /// Matches on VehicleTypeName, the same text shown as each engine row's title.
        /// </summary>
        void FilterMotors(string keyword)
        {
            _filteredVehicleMotors = string.IsNullOrEmpty(keyword) ? _vehicleMotors : _vehicleMotors.Where(p => p.VehicleTypeName.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0).ToList();

            if (_filteredVehicleMotors.Count == 0)
            {
                VehicleSelectionListView.Visibility = ViewStates.Gone;
                NoResults.Visibility = ViewStates.Visible;
            }
            else
            {
                VehicleSelectionListView.Visibility = ViewStates.Visible;
                NoResults.Visibility = ViewStates.Gone;
            }
            VehicleSelectionListView.Adapter = new MotorsAdapter(this, _filteredVehicleMotors);
        }

        /// <summary>
        /// Rewinds one stage by redisplaying the cached list of the previous stage without
        /// reloading, then steps the state back by one at the end.
        /// </summary>
        public override void OnBackPressed()
        {
            switch (_selectionState)
            {
                case ListVehicleSelectionState.FuelYearSelection:
                    // From the first stage, Back leaves for VehicleSelectionActivity.
                    StartActivity(typeof(VehicleSelectionActivity));
                    Finish();
                    break;

                case ListVehicleSelectionState.ManufacturerSelection:
                    {
                        // Rebuilds the first screen from scratch: a new layout, a rewired Next
                        // button, a refilled chassis spinner and translated labels.
                        SetContentView(Resource.Layout.SearchVehicle);
                        FindViewById<Button>(Resource.Id.next_button).Click += SelectManufacturer;
                        GetChassis();
                        SetTranslations();
                        if (FindViewById<TextView>(Resource.Id.selection_text_view) != null)
                            FindViewById<TextView>(Resource.Id.selection_text_view).Visibility = ViewStates.Gone;
                    }
                    break;
                case ListVehicleSelectionState.ModelSelection:
                    {
                        FindViewById<TextView>(Resource.Id.selection_helper_txt).Text = TranslationService.TranslateL("msgizaberiteproizvodjaca");
                        // Resets the filter so taps index the full manufacturer list again.
                        _filteredVehicleManufacturers = null;
                        SearchFilter.Text = "";
                        // FilterManufacturers will act on this handler once the decrement below
                        // sets the state to ManufacturerSelection.
                        SearchFilter.AfterTextChanged += (a, b) => { FilterManufacturers(SearchFilter.Text); };
                        VehicleSelectionListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _vehicleManufacturers.Select(p => p.Name).ToList());
                        FindViewById<TextView>(Resource.Id.selection_text_view).Visibility = ViewStates.Gone;
                    }
                    break;
                case ListVehicleSelectionState.MotorSelection:
                    {
                        FindViewById<TextView>(Resource.Id.selection_helper_txt).Text = TranslationService.TranslateL("lblizaberitemodel");
                        _filteredVehicleModels = null;
                        SearchFilter.Text = "";
                        SearchFilter.AfterTextChanged += (a, b) => { FilterModels(SearchFilter.Text); };
                        VehicleSelectionListView.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleListItem1, _vehicleModels.Select(p => p.Name + "\n" + StringHelper.FormatYear(p.FromYear.ToString()) + "-" + StringHelper.FormatYear(p.ToYear.ToString())).ToList());
                        FindViewById<TextView>(Resource.Id.selection_text_view).Visibility = ViewStates.Visible;
                        // The header again shows the manufacturer picked earlier, since the model
                        // list belongs to it.
                        FindViewById<TextView>(Resource.Id.selection_text_view).Text = _selectedManufacturer;
                    }
                    break;
            }
            _selectionState -= 1;
        }

        /// <summary>
        /// Fills the chassis spinner with an "all" entry with id -1, followed by the repository's
        /// chassis, and shows each entry's translated text.
        /// </summary>
        public void GetChassis()
        {
            var unsortedList = Chassis;
            // Insert changes the list returned by the Chassis property.
            unsortedList.Insert(0, new Chassis() { ChassisId = -1, TranslationId = "rdbsve" });

            // The copies reuse TranslationId to carry the translated display text.
            var list = unsortedList.Select(type => new Chassis() { ChassisId = type.ChassisId, TranslationId = TranslationService.Translate(type.TranslationId) }).ToList();

            ChassisSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, list.Select(p => (p.TranslationId)).ToList());
            ChassisSpinner.ItemSelected += SetChassis;
        }

        public void SetChassis(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Position 0 is the inserted "all" entry and gives -1. Any other position skips it, so
            // position 3 maps to Chassis[2].ChassisId.
            _selectedChassisId = (e.Position == 0) ? -1 : Chassis[e.Position - 1].ChassisId;
        }

        /// <summary>
        /// Sets the first screen's labels, so it must run after SetContentView(SearchVehicle),
        /// while those views exist.
        /// </summary>
        void SetTranslations()
        {
            FindViewById<TextView>(Resource.Id.txtvrstagoriva).Text = TranslationService.TranslateL("grpvrstagoriva");
            FindViewById<TextView>(Resource.Id.rdbbenzin).Text = TranslationService.Translate("rdbbenzin");
            FindViewById<TextView>(Resource.Id.rdbdizel).Text = TranslationService.Translate("rdbdizel");

            FindViewById<TextView>(Resource.Id.godinaproizvodnje).Text = TranslationService.TranslateL("godinaproizvodnje");
            FindViewById<EditText>(Resource.Id.year_field).Hint = TranslationService.TranslateL("godinaproizvodnje");
            FindViewById<TextView>(Resource.Id.vrstakaroserije).Text = TranslationService.TranslateL("vrstakaroserije");

            FindViewById<TextView>(Resource.Id.lblBrojVrata).Text = TranslationService.TranslateL("lblBrojVrata");
            FindViewById<Button>(Resource.Id.next_button).Text = TranslationService.Translate("tooltippretrazi");
        }
    }
}
