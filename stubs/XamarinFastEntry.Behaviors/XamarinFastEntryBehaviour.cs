// Stand-in for the XamarinFastEntry.Behaviors package (namespace XamarinFastEntrySample.FastEntry),
// which is not served here. Like the package, it masks an Entry as the user types: every '#' in
// the mask takes the next typed character, the other characters of the mask are put in between,
// and the text is cut at MaxLength.
using System.Text;
using Xamarin.Forms;

namespace XamarinFastEntrySample.FastEntry
{
    public class XamarinFastEntryBehaviour : Behavior<Entry>
    {
        public string Mask { get; set; }

        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            var text = e.NewTextValue;
            if (string.IsNullOrEmpty(text))
                return;

            var masked = Apply(text);
            if (masked != text)
                entry.Text = masked;
        }

        string Apply(string text)
        {
            var result = new StringBuilder();
            if (string.IsNullOrEmpty(Mask))
            {
                result.Append(text);
            }
            else
            {
                var typed = new StringBuilder();
                foreach (var c in text)
                    if (Mask.IndexOf(c) < 0 || c == '#')
                        typed.Append(c);

                var next = 0;
                foreach (var m in Mask)
                {
                    if (next == typed.Length)
                        break;
                    result.Append(m == '#' ? typed[next++] : m);
                }
            }

            if (MaxLength > 0 && result.Length > MaxLength)
                result.Length = MaxLength;
            return result.ToString();
        }
    }
}
