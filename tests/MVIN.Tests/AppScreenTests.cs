/*
 * Drives the Android app screen by screen with the AndroidHost helpers (Click, Type, Check,
 * Select, Item, Back, PressDialogButton) and checks three things: what each screen shows, what the
 * local repositories hold, and what reached TestBackend.Store. Most tests begin with SignIn, and
 * Restart checks that state survives a new launch. The xUnit "Device" collection keeps these tests
 * from running in parallel with LibraryDatabaseTests, since both share the foreground activity and
 * the static StaticHelper fields. Backend writes that finish later are checked by polling with
 * TestBackend.WaitFor, not by asserting straight away.
 */
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using MVINAndroid.Activity;
using MVINPortableLibrary;
using MVINPortableLibrary.Helpers;
using Xunit;
using static Android.App.AndroidHost;
using static MVIN.Tests.TestDevice;

namespace MVIN.Tests
{
    [Collection("Device")]
    public class AppScreenTests
    {
        /// <summary>
        /// Casts the found view to TextView, so passing the id of a view that is not a TextView
        /// throws InvalidCastException rather than returning text.
        /// </summary>
        static string Text(string id) => ((TextView)FindView(id)).Text;

        /// <summary>
        /// Returns the list's rows as the ToString text of each adapter item, in adapter order, so
        /// list assertions depend on how each item formats itself; a model row, for example, is its
        /// name, a newline and its from-to year range.
        /// </summary>
        static string[] Rows(string id)
        {
            var adapter = ((ListView)FindView(id)).Adapter;
            return Enumerable.Range(0, adapter.Count).Select(i => adapter.GetItem(i).ToString()).ToArray();
        }

        /// <summary>
        /// Goes from home into list selection with diesel and year 2012 and submits, leaving
        /// chassis and doors untouched; with those defaults the manufacturer list has three rows
        /// (see BackAfterAFilteredPickOffersTheFullListAgain), against two when chassis and doors
        /// are set.
        /// </summary>
        static void ChooseDieselOf2012()
        {
            Click("btnIdentifyVehicle");
            Click("btnListSelection");
            Check("diesel_button");
            Type("year_field", "2012");
            Click("next_button");
        }

        [Fact]
        public void StartShowsSignInInEnglishThenHomeOnceSignedIn()
        {
            Start();
            Screen<GoogleLoginActivity>();
            Assert.Equal("Sign in with Google", Text("btnGoogleLogin"));
            // Before anyone signs in, the local database already reports version 184, the same
            // value AnOldDatabaseIsReplacedKeepingTheUser expects after an upgrade.
            Assert.Equal(184, ObjectFactory.DatabaseVersionRepository.GetUserDatabaseVersion());

            // With no Google account on the device, the click stays on the sign-in screen, raises
            // exactly one toast and sets no current user.
            Click("btnGoogleLogin");
            Screen<GoogleLoginActivity>();
            Assert.Equal("No Google account found on this device.", TakeNewToasts().Single());
            Assert.Null(StaticHelper.CurrentUser);

            // Once an account exists, the same button signs in and moves to the home activity.
            GoogleAccounts.Add("driver@example.com");
            Click("btnGoogleLogin");
            Screen<ImapActivity>();
            var user = StaticHelper.CurrentUser;
            // The new user gets language 4, the English entry in the language table, and the
            // device id equals the GCM registration id of the foreground activity.
            Assert.Equal(("driver@example.com", 4, Gcm.Client.GcmClient.GetRegistrationId(Foreground)), (user.Email, user.CurrentLanguageId, user.DeviceId));
            // The user insert reaches the backend later, so the test polls the store until the
            // user row appears with the same email.
            TestBackend.WaitFor(() => TestBackend.Store.Users.TryGetValue(user.UserGuid, out var sent) && sent.Email == user.Email);

            // After a relaunch with a stored user, the app opens on home instead of the sign-in
            // screen.
            Restart();
            Screen<ImapActivity>();
            Assert.Equal("Identify a vehicle", Text("btnIdentifyVehicle"));
        }

        [Fact]
        public void ChangingLanguageTranslatesTheApp()
        {
            SignIn();
            Click("btnSettings");
            Click("btnLanguage");
            // Position 1 in the language list is the checked entry for the default English user;
            // picking position 0 switches to language id 1 and retranslates the settings screen at
            // once.
            Assert.Equal(1, ((ListView)FindView("languageslist")).CheckedItemPosition);
            Item("languageslist", 0);
            Screen<SettingsActivity>();
            Assert.Equal(1, StaticHelper.CurrentUser.CurrentLanguageId);
            Assert.Equal("Sprache", Text("btnLanguage"));

            // The language choice is stored, so home comes up translated after a relaunch.
            Restart();
            Assert.Equal("Fahrzeug identifizieren", Text("btnIdentifyVehicle"));
        }

        [Fact]
        public void EditingTheProfileStoresAndSendsIt()
        {
            SignIn();
            Click("btnSettings");
            Click("btnProfile");
            Assert.Equal("driver@example.com", Text("etRegMail"));
            Type("etRegName", "Ana");
            Type("etRegSurname", "Jovanović");
            // Checking the female radio button is stored as Title 2 on the user.
            Check("rbFemale");
            Click("btnRegReg");
            Screen<SettingsActivity>();
            var user = StaticHelper.CurrentUser;
            Assert.Equal((2, "Ana", "Jovanović", "driver@example.com"), (user.Title, user.FirstName, user.LastName, user.Email));
            // The profile update is sent without waiting, so the test polls the backend store for
            // the new surname.
            TestBackend.WaitFor(() => TestBackend.Store.Users[user.UserGuid].LastName == "Jovanović");

            // Reopening the profile shows the stored values, including the chosen radio button.
            Click("btnProfile");
            Assert.True(((RadioButton)FindView("rbFemale")).Checked);
            Assert.Equal("Ana", Text("etRegName"));
        }

        [Fact]
        public void IdentifyingByHandNeedsTheMandatoryFieldsAndStoresTheRequest()
        {
            SignIn();
            Click("btnIdentifyVehicle");
            Click("btnManualIdentification");
            // The asterisk in the label marks a mandatory field.
            Assert.Equal("Manufacturer: *", Text("txtManufacturer"));
            Type("etManufacturer", "VW");
            Type("etModel", "Golf");
            // With only manufacturer and model filled in, submit is refused with one toast and no
            // request is stored locally.
            Click("btnIdentifyVehicleManual");
            Assert.Equal("Please fill in all mandatory fields", TakeNewToasts().Single());
            Assert.Empty(ObjectFactory.UserRequestsRepository.GetAll());

            Type("etYearOfProduction", "2011");
            // Fuel spinner position 1 is sent as "Diesel"; the doors value "2" is sent even though
            // the test never touches the doors field.
            Select("spnFuelTypes", 1);
            Click("btnIdentifyVehicleManual");
            Assert.Equal("Your request has been sent.", OpenDialog.Message);
            var request = ObjectFactory.UserRequestsRepository.GetAll().Single();
            // The request is stored with status 1 as soon as the sent dialog appears.
            Assert.Equal(1, request.StatusId);
            var sent = TestBackend.Store.Requests[request.RequestId].Query;
            Assert.Equal(("VW", "Golf", "2011", "Diesel", "2"), (sent["vehicleManufacturer"], sent["vehicleModel"], sent["vehicleYear"], sent["fuelType"], sent["numberOfDoors"]));

            // After the dialog is dismissed, home shows the stored request at status 2 and offers
            // its download.
            PressDialogButton(1);
            Screen<ImapActivity>();
            Assert.Equal(2, ObjectFactory.UserRequestsRepository.GetAll().Single().StatusId);
            Assert.Equal("Your vehicle has been identified. Download its data now?", OpenDialog.Message);
        }
    
        [Fact]
        public void IdentifyingFromTheListSendsTheChosenEngine()
        {
            SignIn();
            Click("btnIdentifyVehicle");
            Click("btnListSelection");
            // A year of 1950 is out of range, so next stays on the form and raises one toast.
            Type("year_field", "1950");
            Click("next_button");
            Assert.StartsWith("The year must be between", TakeNewToasts().Single());

            Type("year_field", "2012");
            Check("diesel_button");
            // Chassis position 2 and doors position 3 are sent as "Hatchback" and "5" (see the
            // assertion after the engine pick).
            Select("chassis_spinner", 2);
            Select("number_of_doors", 3);
            Click("next_button");
            // With chassis and doors set, the manufacturer list shrinks to two rows.
            Assert.Equal(new[] { "OPEL", "VW" }, Rows("vehicle_selection"));
            // A filter that matches nothing shows the no-results view; clearing the filter brings
            // the rows back before row 1 is picked.
            Type("search_filter", "xyz");
            Assert.Equal(ViewStates.Visible, FindView("no_results_selection").Visibility);
            Type("search_filter", "");
            Item("vehicle_selection", 1);
            Assert.Equal(new[] { "GOLF VI (5K1)\n2008.10-2013.11" }, Rows("vehicle_selection"));
            // Picking the model and pressing Back returns to the model list, with the header
            // showing the chosen manufacturer; picking the model again leads to the engine prompt.
            Item("vehicle_selection", 0);
            Back();
            Assert.Equal("VW", Text("selection_text_view"));
            Item("vehicle_selection", 0);
            Assert.Equal("Choose an engine: ", Text("selection_helper_txt"));
            // Picking the engine sends the request at once; the backend receives vehicle id 31011.
            Item("vehicle_selection", 0);

            Assert.Equal("Your request has been sent.", OpenDialog.Message);
            var request = ObjectFactory.UserRequestsRepository.GetAll().Single();
            var sent = TestBackend.Store.Requests[request.RequestId].Query;
            Assert.Equal(("31011", "Hatchback", "5"), (sent["vehicleId"], sent["chassisType"], sent["numberOfDoors"]));
            PressDialogButton(1);
            Screen<ImapActivity>();
        }

        [Fact]
        public void BackAfterAFilteredPickOffersTheFullListAgain()
        {
            SignIn();
            ChooseDieselOf2012();
            // The lowercase filter "v" leaves only the matching manufacturer at row 0, so matching
            // ignores case; the same holds for "passat" against the uppercase model names.
            Type("search_filter", "v");
            Item("vehicle_selection", 0);
            Type("search_filter", "passat");
            Item("vehicle_selection", 0);
            // Back from the engine list after a filtered model pick shows both models again, so
            // the filter does not carry over.
            Back();
            Assert.Equal(new[] { "GOLF VI (5K1)\n2008.10-2013.11", "PASSAT B7 (362) Estate\n2010.08-2014.12" }, Rows("vehicle_selection"));
            Item("vehicle_selection", 0);
            Assert.Equal("GOLF VI (5K1)", Text("selection_text_view"));
            // Two Backs reach the manufacturer list, now unfiltered with all three rows; row 0
            // then has a single model.
            Back();
            Back();
            Assert.Equal(new[] { "AUDI", "OPEL", "VW" }, Rows("vehicle_selection"));
            Item("vehicle_selection", 0);
            Assert.Equal("AUDI", Text("selection_text_view"));
            Assert.Equal(new[] { "A4 (8K2)\n2007.11-2015.12" }, Rows("vehicle_selection"));

            // A filter typed on the manufacturer list, then Back to the year form and a new search
            // with 2008, still leaves the first manufacturer at row 0, so the old filter is not
            // applied to the new list.
            Back();
            Type("search_filter", "v");
            Back();
            Type("year_field", "2008");
            Click("next_button");
            Item("vehicle_selection", 0);
            Assert.Equal("AUDI", Text("selection_text_view"));
        }

        [Fact]
        public void AnIdentifiedRequestIsDownloadedFromHome()
        {
            SignIn();
            ChooseDieselOf2012();
            // Picks the first manufacturer, its only model and its only engine, which sends the
            // request; the button 1 press that follows dismisses the sent dialog.
            Item("vehicle_selection", 0);
            Item("vehicle_selection", 0);
            Item("vehicle_selection", 0);
            PressDialogButton(1);
            Assert.Equal(new[] { "Download", "Later" }, OpenDialog.ButtonLabels);
            // Choosing "Later" on the download prompt downloads nothing.
            PressDialogButton(2);
            Assert.Empty(ObjectFactory.VehicleArticlesRepository.GetAllArticles());

            // Leaving home and coming back shows the download prompt again, and button 1 now
            // downloads.
            Click("btnSettings");
            Back();
            PressDialogButton(1);
            Screen<ImapActivity>();
            // After the download, no dialog is open, the pending flag is cleared and the nine
            // articles of the vehicle are stored.
            Assert.Null(OpenDialog);
            Assert.False(StaticHelper.HasPendingRequest);
            var articles = ObjectFactory.VehicleArticlesRepository.GetAllArticles();
            Assert.Equal(9, articles.Count);
            var user = StaticHelper.CurrentUser;
            // The front and back image groups 30011 and 30012 become the user's current vehicle,
            // and the back image is stored together with its regions 30 and 32.
            Assert.Equal((30011, 30012), (user.CurrentVehicleId, user.CurrentVehicleBackId));
            Assert.NotNull(ObjectFactory.ImapVehicleImagesRepository.VehiclePictureBase64(30012));
            Assert.Equal(new[] { 30, 32 }, ObjectFactory.ImapVehicleImageAreasRepository.GetCoordinates(30012).Select(p => p.ImapRegionId).OrderBy(p => p));
            // Criteria come back with English translations, matching the backend's "H" value for
            // the rear part.
            Assert.Contains(ObjectFactory.VehicleArticleCriteriaRepository.GetCriterias(4), c => c.KritNrTranslation == "Fitting position" && c.KritWertTranslation == "rear");
        }

        [Fact]
        public void AFailedDownloadShowsTheErrorOnHome()
        {
            SignIn();
            // Sets the pending-request state by hand to a request id that no test creates, so the
            // download from home has nothing to fetch.
            StaticHelper.RequestId = 424242;
            StaticHelper.HasPendingRequest = true;
            StaticHelper.CheckPending = false;
            Click("btnSettings");
            Back();
            PressDialogButton(1);
            Screen<ImapActivity>();
            PressDialogButton(2);
            Assert.Equal("Error communicating with the server.", OpenDialog.Message);
            // After the failure, the error dialog is shown and the pending flag stays set.
            Assert.True(StaticHelper.HasPendingRequest);
        }

        [Fact]
        public void AnOldDatabaseIsReplacedKeepingTheUser()
        {
            SignIn();
            var user = StaticHelper.CurrentUser;
            var connection = Xamarin.Forms.DependencyService.Get<MVINPortableLibrary.Interfaces.ISQLite>().GetConnection();
            // Lowers the stored version to 183 and removes the language 25 row, so the replacement
            // can be seen in both the version and the language count.
            connection.Execute("UPDATE DatabaseVersion SET Version = 183");
            connection.Execute("DELETE FROM Languages WHERE LanguageId = 25");
            connection.Close();

            Restart();
            Screen<ImapActivity>();
            // After relaunch the version is 184 again and all three languages are back, while the
            // signed-in user's guid and email are unchanged.
            Assert.Equal(184, ObjectFactory.DatabaseVersionRepository.GetUserDatabaseVersion());
            Assert.Equal(3, ObjectFactory.LanguageRepository.GetLanguages().Count);
            Assert.Equal((user.UserGuid, user.Email), (StaticHelper.CurrentUser.UserGuid, StaticHelper.CurrentUser.Email));
        }
    }
}
