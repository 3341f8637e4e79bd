// Stand-in of the GCM client (Gcm.Client, Xamarin's Google Cloud Messaging component), written
// from the app's calls: this device has Google services, and registering issues an id.
using System;
using System.Security.Cryptography;
using Android.Content;

namespace Gcm.Client
{
    public static class GcmClient
    {
        static string _registrationId = "";

        public static void CheckDevice(Context context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
        }

        public static void CheckManifest(Context context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
        }

        public static void Register(Context context, params string[] senderIds)
        {
            if (senderIds == null || senderIds.Length == 0)
                throw new ArgumentException("No senderIds", nameof(senderIds));
            if (_registrationId.Length == 0)
                _registrationId = "APA91b" + Convert.ToBase64String(RandomNumberGenerator.GetBytes(105)).Replace('+', '-').Replace('/', '_');
        }

        public static string GetRegistrationId(Context context) => _registrationId;
    }
}
