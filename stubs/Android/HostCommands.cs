// Stand-in of the Android host (Mono.Android): the user's side — touching views, pressing Back and
// dialog buttons, and the screen read back as text, as the launcher does it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public static partial class AndroidHost
    {
        public static int IdOf(string name) =>
            AppResources.Current.TryId(name, out var id) ? id : throw new HostCommandException($"no id '{name}' in Resource.Id");

        public static string IdName(int id) => AppResources.Current.IdName(id);

        public static View FindView(string idName)
        {
            var activity = Foreground ?? throw new HostCommandException("no activity is running");
            return activity.FindViewById(IdOf(idName)) ?? throw new HostCommandException($"no view '{idName}' on {activity.GetType().Name}");
        }

        /// <summary>
        /// The whole string is set in one assignment, so AfterTextChanged runs once with the final
        /// text, while typing on a device changes the text one key at a time.
        /// </summary>
        public static void Type(string idName, string text)
        {
            var edit = Touchable<EditText>(idName);
            Do(() => edit.Text = text);
        }

        public static void Click(string idName)
        {
            var view = Touchable<View>(idName);
            Do(() => view.PerformClick());
        }

        public static void Check(string idName)
        {
            var button = Touchable<CompoundButton>(idName);
            Do(() => button.PerformClick());
        }

        public static void Select(string idName, int position)
        {
            var spinner = Touchable<Spinner>(idName);
            if (position < 0 || position >= (spinner.Adapter?.Count ?? 0))
                throw new HostCommandException($"{idName} has no item {position}");
            Do(() => spinner.SetSelection(position));
        }

        public static void Item(string idName, int position)
        {
            var list = Touchable<ListView>(idName);
            if (position < 0 || position >= (list.Adapter?.Count ?? 0))
                throw new HostCommandException($"{idName} has no row {position}");
            // The row view passed to the handler is a new view built by the adapter's GetView, not
            // the row already shown on screen as on a device.
            Do(() => list.PerformItemClick(list.Adapter.GetView(position, null, list), position, list.Adapter.GetItemId(position)));
        }

        public static void Back()
        {
            var activity = Foreground ?? throw new HostCommandException("no activity is running");
            var dialog = OpenDialog;
            Do(() =>
            {
                if (dialog == null)
                    activity.OnBackPressed();
                else if (dialog.Cancelable)
                    dialog.Cancel();
            });
        }

        public static void PressDialogButton(int number)
        {
            var dialog = OpenDialog ?? throw new HostCommandException("no dialog is open");
            if (number < 1 || number > dialog.Buttons.Count)
                throw new HostCommandException($"the dialog has no button {number}");
            Do(() => dialog.Press(number - 1));
        }

        public static bool Execute(string line)
        {
            var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return true;
            int Number(int index) => parts.Length > index && int.TryParse(parts[index], out var n) ? n
                : throw new HostCommandException($"usage: {parts[0]} ID N");
            string Id() => parts.Length > 1 ? parts[1] : throw new HostCommandException($"usage: {parts[0]} ID");
            switch (parts[0])
            {
                case "quit":
                    return false;
                case "type":
                    Type(Id(), parts.Length > 2 ? parts[2] : "");
                    break;
                case "click":
                    Click(Id());
                    break;
                case "check":
                    Check(Id());
                    break;
                case "select":
                    Select(Id(), Number(2));
                    break;
                case "item":
                    Item(Id(), Number(2));
                    break;
                case "back":
                    Back();
                    break;
                case "dialog":
                    PressDialogButton(Number(1));
                    break;
                default:
                    throw new HostCommandException($"unknown command '{parts[0]}' (type ID TEXT, click ID, check ID, select ID N, item ID N, back, dialog N, quit)");
            }
            return true;
        }

        public static string Screen()
        {
            var text = new StringBuilder();
            Do(() =>
            {
                var activity = Foreground;
                if (activity == null)
                {
                    text.AppendLine("(no activity: the app has closed)");
                    return;
                }
                text.AppendLine($"[{activity.GetType().Name}]");
                if (activity.Content != null)
                    Render(activity.Content, 1, text);
                if (OpenDialog is { } dialog)
                {
                    text.AppendLine(dialog is ProgressDialog ? $"  <progress> {dialog.Message}" : $"  <dialog> {dialog.Title}");
                    if (dialog is not ProgressDialog && !string.IsNullOrEmpty(dialog.Message))
                        text.AppendLine("    " + OneLine(dialog.Message));
                    for (var i = 0; i < dialog.Buttons.Count; i++)
                        text.AppendLine($"    dialog {i + 1}: {dialog.Buttons[i].Label}");
                }
            }, false);
            return text.ToString();
        }

        /// <summary>
        /// A view has to be shown, enabled and not behind an open dialog before it takes input, but
        /// its clickable or focusable state is not checked, unlike a device, where a touch reaches
        /// only clickable views.
        /// </summary>
        static T Touchable<T>(string idName) where T : View
        {
            var view = FindView(idName);
            if (view is not T touchable)
                throw new HostCommandException($"{idName} is a {view.GetType().Name}, not a {typeof(T).Name}");
            if (OpenDialog != null)
                throw new HostCommandException("a dialog is open: answer it first (dialog N or back)");
            if (!view.IsShown)
                throw new HostCommandException($"{idName} is not visible");
            if (!view.Enabled)
                throw new HostCommandException($"{idName} is disabled");
            return touchable;
        }

        static void Do(Action action, bool thenRun = true)
        {
            RequireUiThread();
            RunOnUi(action);
            if (thenRun)
                RunUntilIdle();
        }

        static void Render(View view, int depth, StringBuilder text)
        {
            var named = view.Id != -1;
            var shown = named || view is not ViewGroup || view is AdapterView;
            if (shown)
            {
                var line = new StringBuilder(new string(' ', depth * 2)).Append(named ? IdName(view.Id) + " " : "").Append(view.GetType().Name);
                if (view is CompoundButton compound)
                    line.Append(compound.Checked ? " [x]" : " [ ]");
                if (view is TextView textView && (view is EditText || textView.Text.Length > 0))
                    line.Append($" \"{OneLine(textView.Text)}\"");
                if (view is TextView { Hint.Length: > 0 } hinted)
                    line.Append($" hint \"{OneLine(hinted.Hint)}\"");
                if (view is Spinner spinner)
                {
                    var rows = RowTexts(spinner);
                    line.Append(spinner.SelectedItemPosition >= 0 ? $" = {spinner.SelectedItemPosition} \"{rows[spinner.SelectedItemPosition]}\"" : " (empty)");
                    if (rows.Count > 0)
                        line.Append(" of: " + string.Join(" | ", rows.Select((r, i) => $"{i} {r}")));
                }
                if (view is ListView list)
                    line.Append($" ({list.Adapter?.Count ?? 0} rows)");
                if (!view.Enabled)
                    line.Append(" disabled");
                if (view.Visibility != ViewStates.Visible)
                    line.Append(" " + view.Visibility.ToString().ToLowerInvariant());
                text.AppendLine(line.ToString());
            }
            if (view.Visibility != ViewStates.Visible)
                return;
            if (view is ListView listView)
            {
                var rows = RowTexts(listView);
                for (var i = 0; i < rows.Count; i++)
                    text.AppendLine($"{new string(' ', depth * 2 + 2)}{(listView.IsItemChecked(i) ? "*" : " ")}{i}: {rows[i]}");
            }
            else if (view is ViewGroup group)
                for (var i = 0; i < group.ChildCount; i++)
                    Render(group.GetChildAt(i), shown ? depth + 1 : depth, text);
        }

        static List<string> RowTexts(AdapterView view)
        {
            var adapter = view.RawAdapter;
            return Enumerable.Range(0, adapter?.Count ?? 0)
                .Select(i => string.Join(" | ", adapter.GetView(i, null, view).Descendants()
                    .Where(v => v.IsShown).OfType<TextView>().Select(t => OneLine(t.Text)).Where(t => t.Length > 0)))
                .ToList();
        }

        static string OneLine(string text) => (text ?? "").Replace("\r", "").Replace("\n", " / ");
    }
}
