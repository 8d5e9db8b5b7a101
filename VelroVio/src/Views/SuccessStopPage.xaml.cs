/*
 * Confirmation page without a back button. Its tap handler pushes MainPage, then removes this page
 * so back navigation skips it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessStopPage : ContentPage
    {
        public SuccessStopPage()
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
        }
        private async void GoToHome_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new MainPage());
            Navigation.RemovePage(this);
        }
    }
}
