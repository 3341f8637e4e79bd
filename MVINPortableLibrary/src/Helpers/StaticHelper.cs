/*
 * Holds app-wide settings and flags as static properties that any code can read or set, with no
 * locking around them. CurrentUser has no cache: every read builds a new UserRepository and calls
 * GetUser again.
 */
using MVINPortableLibrary.Interfaces;
using MVINPortableLibrary.Model;

namespace MVINPortableLibrary.Helpers
{
    public class StaticHelper
    {
        /// <summary>
        /// Expression-bodied, so each access builds a fresh repository instead of reusing one.
        /// </summary>
        private static IUserRepository _userRepository => new Repository.UserRepository();

        public static User CurrentUser => _userRepository.GetUser();

        public const string DefaultApplicationLanguage = "en";

        public static string CurrentLanguageIso { get; set; }
        public static int CurrentLanguageId { get; set; }
        /// <summary>
        /// The explicit false equals the default; the other properties also start at null, zero or
        /// false.
        /// </summary>
        public static bool Demo { get; set; } = false;
        public static int UserDBVersion { get; set; }
        public static int CurrentDBVersion { get; set; }


        public static int RequestId { get; set; }
        public static bool HasPendingRequest { get; set; }
        public static bool CheckPending { get; set; }
        public static bool PendingUpdate { get; set; }
        public static bool RestoreData { get; set; }

        public static string MessageToShow { get; set; }
        public static string PreviousActivityName { get; set; }
        public static bool MAGVersion { get; set; }
    }
}
