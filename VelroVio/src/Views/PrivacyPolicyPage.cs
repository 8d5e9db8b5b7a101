/*
 * Builds a page whose only content is a centred label with a fixed heading. No policy text is
 * loaded.
 */
using Xamarin.Forms;

namespace VelroVio.Views
{
    /// <summary>
    /// The privacy policy that sign-up links to.
    /// </summary>
    public class PrivacyPolicyPage : ContentPage
    {
        public PrivacyPolicyPage()
        {
            Title = "Privacy Policy";
            // A margin of 20 keeps the label off the screen edges.
            Content = new Label
            {
                Text = "Informativa sulla privacy",
                Margin = new Thickness(20),
                HorizontalOptions = LayoutOptions.Center
            };
        }
    }
}
