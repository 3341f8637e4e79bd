using System.IO;
using Android.App;
using Android.OS;
using MVINAndroid.Services;

namespace MVINAndroid.Activity
{
    /// <summary>
    /// Replaces the local database with the one the app ships, keeping the user's row, and starts
    /// the app again.
    /// </summary>
    [Android.App.Activity(NoHistory = true)]
    public class DatabaseUpdateActivity : BaseAndroidActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var user = UserRepository.GetUser();
            File.Delete(SQLiteAndroid.DatabasePath);
            if (user != null)
                UserRepository.InsertUser(user);
            StartActivity(typeof(MainActivity));
            Finish();
        }
    }
}
