/*
 * Code-behind for the profile page: on construction it reads the user stored under "User" in the
 * application properties, shows that user's QR code, hides the sub-account and credit-card
 * sections for users of type 1, and binds the page to that user. The navigation handlers open
 * subpages and pass each one the same user object, or only its IdMaster. Logout clears the saved
 * credentials and the stored user, then opens MainPage.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using VelroVio.Helpers;
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfilePage : ContentPage
    {
        ProfileViewModel Model = new ProfileViewModel();
        ApiServices services = new ApiServices();

        public ProfilePage()
        {
            //Hides Back Button on Menu Nav
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();

            // The stored value is cast to UserSlaveAPI; the QR code and type check below read it
            // through Model.UserSlave.
            if (Application.Current.Properties.ContainsKey("User"))
                Model.UserSlave = ((UserSlaveAPI)Application.Current.Properties["User"]);

            // The encoded value is the user's QRCode with an "A" prefix, so a QRCode of "123"
            // encodes "A123".
            ZXingBarcodeImageView qrCode = GenerateQR("A" + Model.UserSlave.QRCode);
            qrCode.Aspect =  Aspect.AspectFill;
            QrCodeViewer.Content = qrCode;

            // Users of type 1 do not see the sub-account and credit-card sections.
            if (Model.UserSlave.Type == 1)
            {
                AccountSlavesLayout.IsVisible = false;
                CreditCardsLayout.IsVisible = false;
            }

            // The binding context is the user rather than the view model, so the XAML bindings
            // resolve against the user's properties.
            BindingContext = Model.UserSlave;
        }

        private void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PopAsync();
            }
            catch (Exception)
            {
                this.DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        /// <summary>
        /// The encoder size (350x350) matches the requested view size, so the image is drawn at the
        /// size it is laid out at.
        /// </summary>
        private ZXingBarcodeImageView GenerateQR(string codeValue)
        {
            //Create ZXing Image
            ZXingBarcodeImageView barcode = new ZXingBarcodeImageView
            {
                //Sets the zxing barcode format (in this scase QrCode)
                BarcodeFormat = ZXing.BarcodeFormat.QR_CODE,

                //Defines barCode options (In this case Size)
                BarcodeOptions = new ZXing.QrCode.QrCodeEncodingOptions
                {
                    Height = 350,
                    Width = 350
                }
            };
            barcode.BarcodeValue = codeValue;

            barcode.VerticalOptions = LayoutOptions.CenterAndExpand;
            barcode.HorizontalOptions = LayoutOptions.CenterAndExpand;
            barcode.WidthRequest = 350;
            barcode.HeightRequest = 350;

            return barcode;
        }

        private void goUpdateProfile(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ProfileUpdatePage(Model.UserSlave));
        }

        private void goCreditCards(object sender, EventArgs e)
        {
            // Unlike the other subpages, this one receives only the master id, not the whole user.
            Navigation.PushAsync(new ProfileCreditCardPage(Model.UserSlave.IdMaster));
        }

        private void goAccountSlaves(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ProfileUserSlavePage(Model.UserSlave));
        }

        private void goCars(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ProfileCarPage(Model.UserSlave));
        }

        private void goSubscriptions(object sender, EventArgs e)
        {
            Navigation.PushAsync(new SubscriptionPage(Model.UserSlave));
        }

        private async void LogoutBtn_Clicked(object sender, EventArgs e)
        {
            bool answer = await DisplayAlert("Uscire dall' account corrente?", "Sei sicuro di voler eseguire il Log Out?", "Si", "No");

            if (!answer)
                return;

            // Emptying the saved email and password means they are not reused at the next start.
            Settings.lastEmail = "";
            Settings.lastPassword = "";

            Application.Current.Properties.Remove("User");


            // MainPage is pushed onto the navigation stack, not returned to by popping.
            await Navigation.PushAsync(new MainPage());
        }
    }
}
