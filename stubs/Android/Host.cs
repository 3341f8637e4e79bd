// Stand-in of the Android host (Mono.Android): the system side that the launcher and the tests
// drive — the UI thread and its queue, the activity back stack, windows, toasts and the device's
// accounts and network.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public sealed class AppCrashException : Exception
    {
        public AppCrashException(Exception inner) : base($"{inner.GetType().FullName}: {inner.Message}", inner)
        {
        }
    }

    public sealed class HostCommandException : Exception
    {
        public HostCommandException(string message) : base(message)
        {
        }
    }

    public static partial class AndroidHost
    {
        static readonly object Gate = new();
        static readonly Queue<Action> Work = new();
        static readonly List<Activity> Stack = new();
        static readonly List<Dialog> Dialogs = new();
        static readonly List<string> ShownToasts = new();
        static int _toastsTaken;
        static Thread _uiThread;
        static UiContext _context = new();
        static int _hostBusyThreads = int.MaxValue;
        static Activity _resumed;
        static ExceptionDispatchInfo _crash;

        public static Assembly App { get; private set; }
        public static List<string> GoogleAccounts { get; } = new();
        public static bool Offline { get; set; }
        public static TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(20);
        public static TimeSpan QuietPeriod { get; set; } = TimeSpan.FromMilliseconds(300);
        public static bool LastRunIdle { get; private set; } = true;
        public static Thread UiThread => _uiThread;
        /// <summary>
        /// Before Start every thread counts as the UI thread here, unlike Android, where only the
        /// main thread does.
        /// </summary>
        public static bool IsUiThread => _uiThread == null || Thread.CurrentThread == _uiThread;
        public static Activity Foreground => Stack.LastOrDefault();
        public static IReadOnlyList<Activity> BackStack => Stack.ToList();
        public static Dialog OpenDialog => Dialogs.LastOrDefault(d => d.IsShowing && d.Context == Foreground);
        public static IReadOnlyList<string> Toasts
        {
            get
            {
                lock (ShownToasts)
                    return ShownToasts.ToList();
            }
        }

        public static void Start(Assembly app, IEnumerable<string> googleAccounts = null, bool offline = false)
        {
            foreach (var activity in Stack)
                activity.Destroy();
            lock (Gate)
                Work.Clear();
            Stack.Clear();
            Dialogs.Clear();
            ShownToasts.Clear();
            _toastsTaken = 0;
            _resumed = null;
            _crash = null;
            _context = new UiContext();
            _hostBusyThreads = int.MaxValue;
            _uiThread = Thread.CurrentThread;
            App = app;
            GoogleAccounts.Clear();
            GoogleAccounts.AddRange(googleAccounts ?? Enumerable.Empty<string>());
            Offline = offline;
            var main = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException($"{app.GetName().Name} has no [Activity(MainLauncher = true)]");
            BackgroundBusy();
            Post(() => Launch(new Intent(Application.Instance, main)));
            RunUntilIdle();
        }

        public static void Post(Action action)
        {
            lock (Gate)
            {
                Work.Enqueue(action);
                Monitor.PulseAll(Gate);
            }
        }

        /// <summary>
        /// Posted work runs only while the thread that called Start sits in this loop, unlike
        /// Android's main looper, which runs by itself.
        /// </summary>
        public static bool RunUntilIdle(TimeSpan? timeout = null)
        {
            RequireUiThread();
            var limit = Stopwatch.StartNew();
            var quiet = Stopwatch.StartNew();
            while (true)
            {
                Action next = null;
                lock (Gate)
                    if (Work.Count > 0)
                        next = Work.Dequeue();
                if (next != null)
                {
                    RunOnUi(next);
                    quiet.Restart();
                    continue;
                }
                if (BackgroundBusy())
                    quiet.Restart();
                else if (quiet.Elapsed >= QuietPeriod)
                    return LastRunIdle = true;
                if (limit.Elapsed >= (timeout ?? IdleTimeout))
                    return LastRunIdle = false;
                lock (Gate)
                    if (Work.Count == 0)
                        Monitor.Wait(Gate, 10);
            }
        }

        public static IReadOnlyList<string> TakeNewToasts()
        {
            lock (ShownToasts)
            {
                var toasts = ShownToasts.Skip(_toastsTaken).ToList();
                _toastsTaken = ShownToasts.Count;
                return toasts;
            }
        }

        static bool BackgroundBusy()
        {
            ThreadPool.GetMaxThreads(out var max, out _);
            ThreadPool.GetAvailableThreads(out var available, out _);
            var busy = max - available - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
            // Pool threads that the process hosting the app keeps blocked are not the app's work.
            _hostBusyThreads = Math.Min(_hostBusyThreads, busy);
            return busy > _hostBusyThreads || ThreadPool.PendingWorkItemCount > 0 || _context.Outstanding > 0;
        }

        static void RequireUiThread()
        {
            if (_uiThread == null)
                throw new InvalidOperationException("the host has not been started");
            if (Thread.CurrentThread != _uiThread)
                throw new InvalidOperationException("the host is driven from its UI thread only (the thread that called Start)");
            _crash?.Throw();
        }

        static void RunOnUi(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_context);
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException { InnerException: { } inner })
                    e = inner;
                var crash = new AppCrashException(e);
                _crash = ExceptionDispatchInfo.Capture(crash);
                throw crash;
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        internal static void StartActivity(Intent intent)
        {
            var type = intent.ComponentType;
            if (type == null || !typeof(Activity).IsAssignableFrom(type) || type.GetCustomAttribute<ActivityAttribute>() == null)
                throw new ActivityNotFoundException($"Unable to find explicit activity class {{{type?.FullName}}}; have you declared this activity in your AndroidManifest.xml?");
            Post(() => Launch(intent));
        }

        /// <summary>
        /// Only OnCreate and then OnResume are called; the activity below gets no OnPause or
        /// OnStop, unlike Android.
        /// </summary>
        static void Launch(Intent intent)
        {
            var below = Foreground;
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            Stack.Add(activity);
            activity.PerformCreate();
            if (below != null && below != Foreground && below.NoHistory)
                Remove(below);
            ResumeTop();
        }

        static void ResumeTop()
        {
            var top = Foreground;
            if (top == null || top == _resumed || top.IsFinishing)
                return;
            _resumed = top;
            top.PerformResume();
        }

        internal static void Finish(Activity activity)
        {
            if (IsUiThread)
                Remove(activity);
            else
                Post(() => Remove(activity));
        }

        static void Remove(Activity activity)
        {
            var removed = Stack.Remove(activity);
            activity.Destroy();
            foreach (var dialog in Dialogs.Where(d => d.Context == activity).ToList())
                dialog.Dismiss();
            if (_resumed == activity)
                _resumed = null;
            if (removed)
                Post(ResumeTop);
        }

        internal static void CheckWindowToken(Context context, bool needsActivity)
        {
            if (context is Activity activity ? !Stack.Contains(activity) : needsActivity)
                throw new WindowManagerBadTokenException(context is Activity
                    ? $"Unable to add window -- token android.os.BinderProxy@{context.GetHashCode():x} is not valid; is your activity running?"
                    : "Unable to add window -- token null is not for an application");
        }

        internal static void AddDialog(Dialog dialog) => Dialogs.Add(dialog);

        internal static void RemoveDialog(Dialog dialog) => Dialogs.Remove(dialog);

        internal static void AddToast(string text)
        {
            lock (ShownToasts)
                ShownToasts.Add(text);
        }

        sealed class UiContext : SynchronizationContext
        {
            int _outstanding;

            public int Outstanding => Volatile.Read(ref _outstanding);

            public override void Post(SendOrPostCallback d, object state) => AndroidHost.Post(() => d(state));

            public override void OperationStarted() => Interlocked.Increment(ref _outstanding);

            public override void OperationCompleted() => Interlocked.Decrement(ref _outstanding);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
