// The Android host's part for MVIN: launches the app's MainLauncher activity on the stand-in host,
// shows each screen as text and takes the user's commands from standard input.
using System;
using System.Collections.Generic;
using Android.App;

var accounts = new List<string>();
var offline = false;
for (var i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--account" when i + 1 < args.Length:
            accounts.Add(args[++i]);
            break;
        case "--offline":
            offline = true;
            break;
        default:
            Console.Error.WriteLine("usage: Launcher [--account EMAIL]... [--offline]");
            Console.Error.WriteLine("commands: type ID TEXT | click ID | check ID | select ID N | item ID N | back | dialog N | quit");
            return 2;
    }
}

AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
{
    Console.WriteLine($"CRASH (background thread) {e.ExceptionObject}");
    Console.Out.Flush();
    Environment.Exit(1);
};

try
{
    AndroidHost.Start(typeof(MVINAndroid.Resource).Assembly, accounts, offline);
    Show();
    while (AndroidHost.Foreground != null)
    {
        if (!Console.IsInputRedirected)
            Console.Write("> ");
        var line = Console.ReadLine();
        if (line == null)
            break;
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith('#'))
            continue;
        if (Console.IsInputRedirected)
            Console.WriteLine("> " + line);
        try
        {
            if (!AndroidHost.Execute(line))
                break;
        }
        catch (HostCommandException e)
        {
            Console.WriteLine("error: " + e.Message);
            continue;
        }
        Show();
    }
    return 0;
}
catch (AppCrashException e)
{
    Console.WriteLine($"CRASH {e.Message}");
    Console.WriteLine(e.InnerException.StackTrace);
    return 1;
}

static void Show()
{
    if (!AndroidHost.LastRunIdle)
        Console.WriteLine($"(the app is still busy after {AndroidHost.IdleTimeout.TotalSeconds:0} s)");
    Console.Write(AndroidHost.Screen());
    foreach (var toast in AndroidHost.TakeNewToasts())
        Console.WriteLine("  <toast> " + toast);
    Console.WriteLine();
}
