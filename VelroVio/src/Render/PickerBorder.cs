using Xamarin.Forms;

namespace VelroVio.Render
{
    /// <summary>
    /// A picker that its platform renderer draws with a border and the icon named by Image.
    /// </summary>
    public class PickerBorder : Picker
    {
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(string), typeof(PickerBorder), string.Empty);

        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }
    }

    /// <summary>
    /// A date picker that its platform renderer draws without the native underline.
    /// </summary>
    public class DatePickerRender : DatePicker
    {
    }
}
