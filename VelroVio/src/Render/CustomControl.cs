/*
 * A header view built once in the constructor from an image and a label. Two bindable properties
 * push each new value straight into those children through their changed callbacks, so bindings
 * and direct sets both update what is shown.
 */
using Xamarin.Forms;

namespace VelroVio.Render
{
    /// <summary>
    /// A section header: an icon beside a title.
    /// </summary>
    public class CustomControl : ContentView
    {
        /// <summary>
        /// The callback runs only when the value changes. The default null leaves the image
        /// untouched until a source is given.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(ImageSource), typeof(CustomControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((CustomControl)bindable).icon.Source = (ImageSource)newValue);

        /// <summary>
        /// Defaults to string.Empty, so a title that is never set leaves the label's text as it was
        /// built.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty =
            BindableProperty.Create(nameof(TitleText), typeof(string), typeof(CustomControl), string.Empty,
                propertyChanged: (bindable, oldValue, newValue) => ((CustomControl)bindable).title.Text = (string)newValue);

        private readonly Image icon = new Image { WidthRequest = 50, VerticalOptions = LayoutOptions.Center };
        private readonly Label title = new Label { TextColor = Color.White, FontSize = 20, VerticalTextAlignment = TextAlignment.Center };

        public CustomControl()
        {
            // The bar is padded and horizontal, with the icon placed before the title.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.FromHex("#5087c6"),
                Padding = new Thickness(10),
                Children = { icon, title }
            };
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public string TitleText
        {
            get => (string)GetValue(TitleTextProperty);
            set => SetValue(TitleTextProperty, value);
        }
    }
}
