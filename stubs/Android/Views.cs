// Stand-in of the Android host (Mono.Android): views, layout inflation and the app's resources,
// written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Text1 = 16908308;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleListItemActivated1 = 17367062;
        }
    }
}

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class WindowManagerBadTokenException : Android.Util.AndroidRuntimeException
    {
        public WindowManagerBadTokenException(string message) : base(message)
        {
        }
    }

    public class View : Java.Lang.Object
    {
        internal const string WrongThread = "Only the original thread that created a view hierarchy can touch its views.";
        ViewStates _visibility;
        bool _enabled = true;

        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; } = -1;
        public Java.Lang.Object Tag { get; set; }
        public bool IsFocused { get; private set; }
        internal ViewGroup Parent { get; set; }
        internal Activity AttachedTo { get; set; }

        public ViewStates Visibility
        {
            get => _visibility;
            set => Set(ref _visibility, value);
        }

        public bool Enabled
        {
            get => _enabled;
            set => Set(ref _enabled, value);
        }

        public event EventHandler Click;

        public bool PerformClick()
        {
            OnPerformClick();
            if (Click == null)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        internal virtual void OnPerformClick()
        {
        }

        public bool RequestFocus()
        {
            CheckThread();
            // Any shown, enabled view takes focus here, whereas Android also requires the view to
            // be focusable.
            if (!IsShown || !Enabled)
                return false;
            foreach (var view in Root.Descendants())
                view.IsFocused = false;
            IsFocused = true;
            return true;
        }

        public View FindViewById(int id) => id == -1 ? null : Descendants().FirstOrDefault(v => v.Id == id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        internal View Root => Parent?.Root ?? this;
        internal bool IsShown => Visibility == ViewStates.Visible && (Parent == null || Parent.IsShown);
        internal bool IsAttached => Root.AttachedTo is { Destroyed: false } activity && activity.Content == Root;

        internal virtual IEnumerable<View> Descendants()
        {
            yield return this;
        }

        internal void CheckThread()
        {
            if (!AndroidHost.IsUiThread && IsAttached)
                throw new Android.Util.AndroidRuntimeException(WrongThread);
        }

        internal void Set<T>(ref T field, T value)
        {
            CheckThread();
            field = value;
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child)
        {
            CheckThread();
            // A child that already has a parent is added again without error, whereas Android
            // throws IllegalStateException in that case.
            _children.Add(child);
            child.Parent = this;
            OnChildAdded(child);
        }

        internal virtual void OnChildAdded(View child)
        {
        }

        internal override IEnumerable<View> Descendants() =>
            new[] { (View)this }.Concat(_children.SelectMany(c => c.Descendants()));
    }

    public class LayoutInflater : Java.Lang.Object
    {
        public LayoutInflater(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Inflater.Inflate(Context, resource);
            if (root == null || !attachToRoot)
                return view;
            root.AddView(view);
            return root;
        }
    }

    internal static class Inflater
    {
        static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";

        public static View Inflate(Context context, int layoutId)
        {
            // All four framework layouts inflate to a bare TextView with id text1, whereas
            // Android's spinner drop-down item is a CheckedTextView and carries the framework's
            // styling.
            if (layoutId is Resource.Layout.SimpleListItem1 or Resource.Layout.SimpleListItemActivated1 or Resource.Layout.SimpleSpinnerItem or Resource.Layout.SimpleSpinnerDropDownItem)
                return new TextView(context) { Id = Resource.Id.Text1 };
            var resources = AppResources.Current;
            return Build(context, resources, resources.Layout(layoutId));
        }

        static View Build(Context context, AppResources res, XElement element)
        {
            var name = element.Name.LocalName;
            // A tag that names no known widget class becomes a plain ViewGroup or View rather than
            // failing, unlike Android, whose inflater throws InflateException for an unknown
            // class.
            var type = new[] { "Android.Widget.", "Android.Views." }.Select(ns => typeof(View).Assembly.GetType(ns + name))
                .FirstOrDefault(t => t != null && typeof(View).IsAssignableFrom(t) && !t.IsAbstract)
                ?? (element.HasElements ? typeof(ViewGroup) : typeof(View));
            var view = (View)Activator.CreateInstance(type, context);
            string Attr(string name) => (string)element.Attribute(Android + name);
            if (Attr("id") is { } id)
                view.Id = id.StartsWith("@android:id/") ? Resource.Id.Text1 : res.Id(id.Split('/')[1]);
            if (Attr("visibility") is { } visibility)
                view.Visibility = Enum.Parse<ViewStates>(visibility, true);
            if (Attr("enabled") is { } enabled)
                view.Enabled = bool.Parse(enabled);
            if (view is TextView textView)
            {
                if (Attr("text") is { } text)
                    textView.Text = res.Resolve(text);
                if (Attr("hint") is { } hint)
                    textView.Hint = res.Resolve(hint);
            }
            if (view is CompoundButton compound && Attr("checked") is { } isChecked)
                compound.Checked = bool.Parse(isChecked);
            if (view is ListView list && Attr("choiceMode") is { } choice)
                list.ChoiceMode = choice switch { "singleChoice" => ChoiceMode.Single, "multipleChoice" => ChoiceMode.Multiple, _ => ChoiceMode.None };
            if (Attr("entries") is { } entries)
            {
                var items = res.Array(entries.Split('/')[1]);
                if (view is Spinner spinner)
                    spinner.Adapter = new ArrayAdapter<string>(context, Resource.Layout.SimpleSpinnerItem, items);
                else if (view is ListView listView)
                    listView.Adapter = new ArrayAdapter<string>(context, Resource.Layout.SimpleListItem1, items);
            }
            if (view is ViewGroup group)
                foreach (var child in element.Elements())
                    group.AddView(Build(context, res, child));
            return view;
        }
    }

    internal sealed class AppResources
    {
        static readonly Dictionary<Assembly, AppResources> Cache = new();
        readonly Assembly _assembly;
        readonly Dictionary<string, Dictionary<string, int>> _values = new();
        readonly Dictionary<string, string> _strings = new();
        readonly Dictionary<string, List<string>> _arrays = new();

        AppResources(Assembly assembly)
        {
            _assembly = assembly;
            var designer = assembly.GetCustomAttribute<ResourceDesignerAttribute>();
            var type = assembly.GetType(designer.FullName) ?? throw new InvalidOperationException("no resource class " + designer.FullName);
            foreach (var kind in type.GetNestedTypes())
                _values[kind.Name.ToLowerInvariant()] = kind.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.IsLiteral && f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetRawConstantValue());
            foreach (var name in assembly.GetManifestResourceNames().Where(n => n.StartsWith("Resources/values/", StringComparison.OrdinalIgnoreCase) && n.EndsWith(".xml")))
            {
                using var stream = assembly.GetManifestResourceStream(name);
                foreach (var element in XDocument.Load(stream).Root.Elements())
                {
                    var key = (string)element.Attribute("name");
                    if (element.Name.LocalName == "string")
                        _strings[key] = element.Value;
                    else if (element.Name.LocalName.EndsWith("array"))
                        _arrays[key] = element.Elements("item").Select(i => i.Value).ToList();
                }
            }
        }

        public static AppResources Current
        {
            get
            {
                var assembly = AndroidHost.App ?? AppDomain.CurrentDomain.GetAssemblies()
                    .FirstOrDefault(a => a.GetCustomAttribute<ResourceDesignerAttribute>()?.IsApplication == true)
                    ?? throw new InvalidOperationException("no application assembly with [assembly: ResourceDesigner(IsApplication = true)] is loaded");
                lock (Cache)
                {
                    if (!Cache.TryGetValue(assembly, out var resources))
                        Cache[assembly] = resources = new AppResources(assembly);
                    return resources;
                }
            }
        }

        public int Id(string name) => TryId(name, out var id) ? id : throw new InvalidOperationException($"no Resource.Id.{name} for the layout's @+id/{name}");

        public bool TryId(string name, out int id)
        {
            id = -1;
            return _values.TryGetValue("id", out var ids) && ids.TryGetValue(name, out id);
        }

        public string IdName(int id) =>
            id == Resource.Id.Text1 ? "android:text1" : _values.GetValueOrDefault("id")?.FirstOrDefault(p => p.Value == id).Key ?? "#" + id;

        public XElement Layout(int id)
        {
            var name = _values.GetValueOrDefault("layout")?.FirstOrDefault(p => p.Value == id).Key
                ?? throw new InvalidOperationException($"no layout with id {id} in the app's Resource.Layout");
            var resource = _assembly.GetManifestResourceNames().FirstOrDefault(n => string.Equals(n, $"Resources/layout/{name}.axml", StringComparison.OrdinalIgnoreCase))
                ?? throw new InvalidOperationException($"layout {name}: no embedded resource Resources/layout/{name}.axml");
            using var stream = _assembly.GetManifestResourceStream(resource);
            return XDocument.Load(stream).Root;
        }

        public List<string> Array(string name) =>
            _arrays.TryGetValue(name, out var items) ? items.Select(Resolve).ToList() : throw new InvalidOperationException($"no array resource '{name}'");

        public string Resolve(string value)
        {
            if (value.StartsWith("@string/"))
                value = _strings.TryGetValue(value.Substring(8), out var text) ? text : throw new InvalidOperationException($"no string resource '{value.Substring(8)}'");
            return value.Replace("\\n", "\n").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\\\", "\\");
        }
    }
}
