// Stand-in of the Android host (Mono.Android): the widgets and adapters of Android.Widget,
// written from the app's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }
    }

    public class TextView : View
    {
        ISpanned _text = new SpannedText("");
        string _hint;

        public TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => _text.ToString();
            set => TextFormatted = new SpannedText(value);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => _text;
            set
            {
                Set(ref _text, value as ISpanned ?? new SpannedText(value?.ToString()));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public string Hint
        {
            get => _hint;
            set => Set(ref _hint, value);
        }

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        bool _checked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                Set(ref _checked, value);
                // Checking any compound button inside a RadioGroup clears that group's other radio
                // buttons, and this includes a CheckBox; Android's RadioGroup reacts only to its
                // RadioButton children.
                if (value && Parent is RadioGroup group)
                    group.Uncheck(this);
            }
        }

        public virtual void Toggle() => Checked = !Checked;

        internal override void OnPerformClick() => Toggle();

        internal void SetCheckedQuietly(bool value) => _checked = value;
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context)
        {
        }

        public int CheckedRadioButtonId => Buttons.FirstOrDefault(b => b.Checked)?.Id ?? -1;

        IEnumerable<RadioButton> Buttons => Enumerable.Range(0, ChildCount).Select(GetChildAt).OfType<RadioButton>();

        internal void Uncheck(CompoundButton keep)
        {
            // The other buttons are cleared through the field, not through Checked, whereas
            // Android calls setChecked on each of them.
            foreach (var button in Buttons.Where(b => b != keep))
                button.SetCheckedQuietly(false);
        }

        internal override void OnChildAdded(View child)
        {
            if (child is RadioButton { Checked: true } button)
                Uncheck(button);
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => Java.Lang.Object.Wrap(this[position]);
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context _context;
        readonly int _resource;
        readonly IList<T> _objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            _context = context;
            _resource = textViewResourceId;
            _objects = objects;
        }

        public override int Count => _objects.Count;

        public override T this[int position] => _objects[position];

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? new LayoutInflater(_context).Inflate(_resource, parent, false);
            // When the row's root is not a TextView, the first TextView inside it is used;
            // Android's ArrayAdapter, given no field id, needs the root itself to be a TextView
            // and throws otherwise.
            var text = view as TextView ?? view.Descendants().OfType<TextView>().FirstOrDefault()
                ?? throw new InvalidOperationException("ArrayAdapter requires the resource ID to be a TextView");
            text.Text = this[position]?.ToString();
            return view;
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context)
        {
        }

        internal abstract IAdapter RawAdapter { get; }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }
    }

    public class ListView : AdapterView
    {
        IListAdapter _adapter;
        ChoiceMode _choiceMode;
        readonly HashSet<int> _checked = new();

        public ListView(Context context) : base(context)
        {
        }

        public IListAdapter Adapter
        {
            get => _adapter;
            set
            {
                Set(ref _adapter, value);
                _checked.Clear();
            }
        }

        internal override IAdapter RawAdapter => _adapter;

        public ChoiceMode ChoiceMode
        {
            get => _choiceMode;
            set
            {
                Set(ref _choiceMode, value);
                _checked.Clear();
            }
        }

        public int CheckedItemPosition => _choiceMode == ChoiceMode.Single && _checked.Count == 1 ? _checked.First() : -1;

        public bool IsItemChecked(int position) => _checked.Contains(position);

        public void SetItemChecked(int position, bool value)
        {
            CheckThread();
            if (_choiceMode == ChoiceMode.None)
                return;
            if (value && _choiceMode == ChoiceMode.Single)
                _checked.Clear();
            if (value)
                _checked.Add(position);
            else
                _checked.Remove(position);
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public bool PerformItemClick(View view, int position, long id)
        {
            SetItemChecked(position, _choiceMode == ChoiceMode.Single || !IsItemChecked(position));
            if (ItemClick == null)
                return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter _adapter;
        int _position = -1;
        int _notified = -1;
        bool _checkPosted;

        public Spinner(Context context) : base(context)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => _adapter;
            set
            {
                Set(ref _adapter, value);
                _position = value?.Count > 0 ? 0 : -1;
                _notified = -1;
                PostSelectionCheck();
            }
        }

        internal override IAdapter RawAdapter => _adapter;

        public int SelectedItemPosition => _position;

        public Java.Lang.Object SelectedItem => _position >= 0 ? _adapter.GetItem(_position) : null;

        public void SetSelection(int position)
        {
            CheckThread();
            if (_adapter == null || position < 0 || position >= _adapter.Count)
                return;
            _position = position;
            PostSelectionCheck();
        }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        void PostSelectionCheck()
        {
            if (_checkPosted)
                return;
            _checkPosted = true;
            AndroidHost.Post(() =>
            {
                _checkPosted = false;
                if (!IsAttached || _position == _notified || _position < 0)
                    return;
                _notified = _position;
                // The event's View is always null here, while Android passes the view of the
                // selected item.
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, _position, _adapter.GetItemId(_position)));
            });
        }
    }
}
