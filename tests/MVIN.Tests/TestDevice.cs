using System;
using System.IO;
using Android.App;
using MVINAndroid.Activity;
using MVINPortableLibrary.Helpers;
using Xunit;

namespace MVIN.Tests
{
    [CollectionDefinition("Device", DisableParallelization = true)]
    public class DeviceCollection
    {
    }

    /// <summary>
    /// A new device for each test: an empty personal folder (so the app builds its database from
    /// the shipped one), the backend replacement, and the app started by the host.
    /// </summary>
    public static class TestDevice
    {
        public static void Start(params string[] accounts)
        {
            _ = TestBackend.Store;
            var home = Path.Combine(Path.GetTempPath(), "mvin-tests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
            Restart(accounts);
        }

        /// <summary>
        /// A new process on the same device: the app's static state is lost, its database kept.
        /// </summary>
        public static void Restart(params string[] accounts)
        {
            StaticHelper.HasPendingRequest = false;
            StaticHelper.CheckPending = false;
            StaticHelper.MessageToShow = null;
            StaticHelper.RequestId = 0;
            StaticHelper.Demo = false;
            StaticHelper.CurrentLanguageId = 0;
            AndroidHost.Start(typeof(MainActivity).Assembly, accounts);
        }

        public static void SignIn(string account = "driver@example.com")
        {
            Start(account);
            AndroidHost.Click("btnGoogleLogin");
            Assert.IsType<ImapActivity>(AndroidHost.Foreground);
        }

        public static T Screen<T>() where T : Activity => Assert.IsType<T>(AndroidHost.Foreground);
    }
}
