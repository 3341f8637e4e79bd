// Stand-in of the Android host (Mono.Android): contexts, activities, intents, dialogs, toasts and
// the main looper, written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.Accounts;
using Android.App;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Views;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string AccountService = "account";
        public const string ConnectivityService = "connectivity";

        public virtual Context ApplicationContext => Application.Instance;

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void StartActivity(Intent intent) => AndroidHost.StartActivity(intent);

        /// <summary>
        /// Only the connectivity and account service names give an object here; any other name
        /// gives null, unlike Android, which serves many more system services.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            ConnectivityService => new ConnectivityManager(),
            AccountService => AccountManager.Get(this),
            _ => null
        };
    }

    public class Intent : Java.Lang.Object
    {
        /// <summary>
        /// The context is ignored and only the class is kept, unlike Android, which also records
        /// the caller's package in the component.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Type ComponentType { get; }
    }

    public interface IDialogInterface
    {
        void Cancel();
        void Dismiss();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class ActivityNotFoundException : Android.Util.AndroidRuntimeException
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Android.OS
{
    /// <summary>
    /// Holds no values, unlike Android's Bundle, which is a key-value store; activities here are
    /// always created with a null one.
    /// </summary>
    public class Bundle : Java.Lang.Object
    {
    }

    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>
        /// Any looper but the main one is refused, unlike Android, which accepts a handler on any
        /// looper.
        /// </summary>
        public Handler(Looper looper)
        {
            if (looper != Looper.MainLooper)
                throw new ArgumentException("only the main looper runs here", nameof(looper));
        }

        public bool Post(Action action)
        {
            AndroidHost.Post(action);
            return true;
        }
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }

    internal sealed class SpannedText : Java.Lang.Object, ISpanned
    {
        readonly string _text;

        public SpannedText(string text)
        {
            _text = text ?? "";
        }

        public override string ToString() => _text;
    }

    public static class Html
    {
        /// <summary>
        /// Every tag but &lt;br&gt; is dropped with its styling, unlike Android, which turns styled
        /// tags into spans.
        /// </summary>
        public static ISpanned FromHtml(string source)
        {
            var text = Regex.Replace(source ?? "", @"<br\s*/?>", "\u2028", RegexOptions.IgnoreCase);
            text = Regex.Replace(Regex.Replace(text, @"<[^>]*>", ""), @"[ \t\r\n\f]+", " ");
            return new SpannedText(WebUtility.HtmlDecode(text.Replace(" \u2028", "\u2028").Replace("\u2028 ", "\u2028")).Replace('\u2028', '\n').Trim(' '));
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Label { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public sealed class Application : Content.Context
    {
        public static Application Instance { get; } = new Application();
    }

    public class Activity : Content.Context
    {
        LayoutInflater _inflater;
        bool _finishing;

        internal View Content { get; private set; }
        internal bool Destroyed { get; private set; }
        internal bool NoHistory => GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true;

        public Content.Intent Intent { get; set; }
        public virtual bool IsFinishing => _finishing;
        public LayoutInflater LayoutInflater => _inflater ??= new LayoutInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void Finish()
        {
            _finishing = true;
            AndroidHost.Finish(this);
        }

        public void SetContentView(int layoutResID) => SetContentView(Inflater.Inflate(this, layoutResID));

        public virtual void SetContentView(View view)
        {
            Content?.CheckThread();
            if (Content != null)
                Content.AttachedTo = null;
            Content = view;
            view.AttachedTo = this;
        }

        public View FindViewById(int id) => Content?.FindViewById(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action)
        {
            if (AndroidHost.IsUiThread)
                action();
            else
                AndroidHost.Post(action);
        }

        internal void PerformCreate() => OnCreate(null);

        internal void PerformResume() => OnResume();

        /// <summary>
        /// Destroying calls no app method, unlike Android, which runs OnPause, OnStop and
        /// OnDestroy.
        /// </summary>
        internal void Destroy()
        {
            _finishing = true;
            Destroyed = true;
            if (Content != null)
                Content.AttachedTo = null;
        }
    }

    public class Dialog : Java.Lang.Object, Content.IDialogInterface
    {
        internal readonly List<(string Label, int Which, EventHandler<Content.DialogClickEventArgs> Handler)> Buttons = new();

        public Dialog(Content.Context context)
        {
            if (!AndroidHost.IsUiThread)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
            Context = context;
        }

        public Content.Context Context { get; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public bool Cancelable { get; private set; } = true;
        public bool IsShowing { get; private set; }
        public IReadOnlyList<string> ButtonLabels => Buttons.Select(b => b.Label).ToList();

        public void SetTitle(string title) => Title = title;

        public void SetMessage(string message) => Message = message;

        public void SetCancelable(bool flag) => Cancelable = flag;

        public void Show()
        {
            if (!AndroidHost.IsUiThread)
                throw new Android.Util.AndroidRuntimeException(View.WrongThread);
            if (IsShowing)
                return;
            AndroidHost.CheckWindowToken(Context, true);
            IsShowing = true;
            AndroidHost.AddDialog(this);
        }

        public void Dismiss()
        {
            if (!AndroidHost.IsUiThread)
            {
                AndroidHost.Post(Dismiss);
                return;
            }
            IsShowing = false;
            AndroidHost.RemoveDialog(this);
        }

        public void Cancel() => Dismiss();

        internal void Press(int index)
        {
            var button = Buttons[index];
            button.Handler?.Invoke(this, new Content.DialogClickEventArgs(button.Which));
            Dismiss();
        }

        internal void PutButton(int which, string label, EventHandler<Content.DialogClickEventArgs> handler)
        {
            Buttons.RemoveAll(b => b.Which == which);
            Buttons.Add((label, which, handler));
            Buttons.Sort((a, b) => b.Which.CompareTo(a.Which));
        }
    }

    public class AlertDialog : Dialog
    {
        public AlertDialog(Content.Context context) : base(context)
        {
        }

        public void SetButton(string text, EventHandler<Content.DialogClickEventArgs> handler) => PutButton(-1, text, handler);

        public void SetButton2(string text, EventHandler<Content.DialogClickEventArgs> handler) => PutButton(-2, text, handler);

        public class Builder : Java.Lang.Object
        {
            readonly Content.Context _context;
            readonly List<Action<AlertDialog>> _steps = new();

            public Builder(Content.Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title) => Step(d => d.SetTitle(title));

            public Builder SetMessage(string message) => Step(d => d.SetMessage(message));

            public Builder SetCancelable(bool cancelable) => Step(d => d.SetCancelable(cancelable));

            public Builder SetPositiveButton(string text, EventHandler<Content.DialogClickEventArgs> handler) => Step(d => d.PutButton(-1, text, handler));

            public Builder SetNegativeButton(string text, EventHandler<Content.DialogClickEventArgs> handler) => Step(d => d.PutButton(-2, text, handler));

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                _steps.ForEach(step => step(dialog));
                return dialog;
            }

            Builder Step(Action<AlertDialog> step)
            {
                _steps.Add(step);
                return this;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    /// <summary>
    /// Shows no progress indicator and offers no progress methods, unlike Android's ProgressDialog.
    /// </summary>
    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Content.Context context) : base(context)
        {
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        readonly Content.Context _context;

        Toast(Content.Context context, string text, ToastLength duration)
        {
            _context = context;
            Text = text;
            Duration = duration;
        }

        public string Text { get; }
        public ToastLength Duration { get; }

        public static Toast MakeText(Content.Context context, string text, ToastLength duration)
        {
            if (!AndroidHost.IsUiThread)
                throw new Java.Lang.RuntimeException("Can't toast on a thread that has not called Looper.prepare()");
            return new Toast(context, text, duration);
        }

        /// <summary>
        /// Throws for an activity that is no longer in the back stack, unlike Android, where a
        /// toast needs no activity window.
        /// </summary>
        public void Show()
        {
            AndroidHost.CheckWindowToken(_context, false);
            AndroidHost.AddToast(Text);
        }
    }
}
