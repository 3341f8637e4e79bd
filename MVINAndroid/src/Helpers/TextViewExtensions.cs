using Android.Widget;

namespace MVINAndroid.Helpers
{
    public static class TextViewExtensions
    {
        /// <summary>
        /// Marks a label as belonging to a field that must be filled in.
        /// </summary>
        public static void SetMandatoryText(this TextView textView, string text)
        {
            textView.Text = text + "*";
        }
    }
}
