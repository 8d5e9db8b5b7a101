/*
 * Shows a confirmation page with the back button hidden, keeps the passed user, and on tap opens
 * that user's subscription page.
 */
using VelroVio.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : ContentPage
    {
        UserSlaveAPI user;
        public SuccessPage(UserSlaveAPI userModel)
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            user = userModel;
        }

        private async void GoToSubscriptions_Tapped(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new SubscriptionPage(user));
            // Removing this page after the push means going back from the subscription page skips
            // it.
            Navigation.RemovePage(this);
        }
    }
}
