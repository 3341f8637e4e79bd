/*
 * Hands out SQLite connections to one database file in the app's personal folder, building it on
 * first use from a SQL script embedded in the assembly. The script runs in one transaction on a
 * temporary file, which is moved to the real path only after it commits, so a failing script
 * leaves no database there. A static lock keeps two threads from building it at once, while each
 * call still opens its own new connection outside the lock.
 */
using System;
using System.IO;
using MVINPortableLibrary.Interfaces;
using SQLite;
using SQLitePCL;

[assembly: Xamarin.Forms.Dependency(typeof(MVINAndroid.Services.SQLiteAndroid))]

namespace MVINAndroid.Services
{
    public class SQLiteAndroid : ISQLite
    {
        private const string DatabaseFileName = "mvin.db3";
        private const string ScriptResourceName = "mvin.sql";

        private static readonly object _createLock = new object();

        public static string DatabasePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create), DatabaseFileName);

        public SQLiteConnection GetConnection()
        {
            var path = DatabasePath;
            lock (_createLock)
            {
                if (!File.Exists(path))
                {
                    CreateDatabase(path);
                }
            }
            return new SQLiteConnection(path);
        }

        private static void CreateDatabase(string path)
        {
            string script;
            using (var stream = typeof(SQLiteAndroid).Assembly.GetManifestResourceStream(ScriptResourceName))
            using (var reader = new StreamReader(stream))
            {
                script = reader.ReadToEnd();
            }

            var temporaryPath = path + ".tmp";
            // Removes a temporary file left by an earlier build that threw below.
            File.Delete(temporaryPath);
            using (var connection = new SQLiteConnection(temporaryPath))
            {
                connection.BeginTransaction();
                var result = raw.sqlite3_exec(connection.Handle, script, null, null, out var error);
                if (result != raw.SQLITE_OK)
                {
                    throw SQLiteException.New((SQLite3.Result)result, error);
                }
                connection.Commit();
            }
            File.Move(temporaryPath, path);
        }
    }
}
