/*
 * Registers a new account from the email and password entries, then loads the created user and
 * continues to AddInformationsPage. The password length is checked locally before Register is
 * called against the master URL, and the returned id is then used to fetch the user from the API
 * URL. The loader overlay appears when registration starts and is hidden again on each failure
 * path, but stays visible on success while the next page is pushed.
 */
using VelroVio.Helpers;
using VelroVio.Models;
using VelroVio.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignupPage : ContentPage
    {
        private ApiServices services = new ApiServices();

        public SignupPage()
        {
            // The navigation bar's back button is hidden, so backButton_Clicked is the page's own
            // way back.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
        }

        void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PopAsync();
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        private async void registratiButton_Clicked(object sender, EventArgs e)
        {
            loaderLayout.IsVisible = true;

            UserOptions userToRegister = new UserOptions();
            userToRegister.Email = usernameEntry.Text;
            userToRegister.Password = passwordEntry.Text;

            // With a null password the null-conditional yields null and the comparison is false,
            // so an empty field gets the length alert instead of throwing.
            if (userToRegister.Password?.Length >= 6)
            {
                var response = await services.Register(App.masterUrl, userToRegister);

                // A null response shows the "not possible right now" alert, while a response with
                // Status false shows the "registration failed" alert.
                if (response != null)
                {
                    if (response.Status)
                    {
                        // On success Message holds the new master id as text, so "42" becomes 42.
                        int IdMaster = Convert.ToInt32(response.Message);
                        var userLogged = await services.GetUser(App.apiUrl, IdMaster);
                        // The user is stored under "User" and persisted before navigating.
                        Application.Current.Properties["User"] = userLogged;
                        await Application.Current.SavePropertiesAsync();
                        Settings.lastEmail = usernameEntry.Text;
                        Settings.lastPassword = passwordEntry.Text;
                        await Navigation.PushAsync(new AddInformationsPage(userLogged.IdMaster));

                    }
                    else
                    {
                        await DisplayAlert("Attenzione!", "Registrazione fallita!", "RIPROVA");
                        loaderLayout.IsVisible = false;
                    }
                }
                else
                {
                    await DisplayAlert("Attenzione!", "Al momento non è possibile effettuare la registrazione", "RIPROVA");
                    loaderLayout.IsVisible = false;
                }

            }
            else
            {
                await DisplayAlert("Attenzione!", "La password deve essere di almeno 6 carateri!", "RIPROVA");
                loaderLayout.IsVisible = false;
            }
        }

        private void GoToPrivacy_Tapped(object sender, EventArgs e)
        {
            Navigation.PushAsync(new PrivacyPolicyPage());
        }
    }
}
