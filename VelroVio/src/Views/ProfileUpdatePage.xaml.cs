/*
 * A profile page edits the logged-in user and the master record it belongs to, both held in one
 * ProfileViewModel that is the binding context. Each time the page appears, the master data is
 * fetched by the user's IdMaster. For a user of Type 1, the billing fields and their save button
 * are locked. Both save handlers send a PUT, then re-read the user by Id and persist it as the
 * "User" application property. Deleting the account clears the remembered login and resets
 * navigation to a new MainPage.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelroVio.ViewModels;
using VelroVio.Services;
using VelroVio.Models;
using VelroVio.Helpers;
using System.Security.Cryptography;
using Syncfusion.Licensing;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileUpdatePage : ContentPage
    {
        /// <summary>
        /// One view model and one API client live for the page's lifetime and are shared by every
        /// handler.
        /// </summary>
        readonly ProfileViewModel Model = new ProfileViewModel();
        readonly ApiServices services = new ApiServices();
        public ProfileUpdatePage(UserSlaveAPI user)
        {
            //Stops back button on current page
            NavigationPage.SetHasBackButton(this, false);

            InitializeComponent();

            Model.UserSlave = user;

            BindingContext = Model;

        }

        /// <summary>
        /// OnAppearing runs on every appearance, including after popping back from DisabilityPage,
        /// so UserData is reloaded and the Type 1 lock is applied again each time.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Model.UserData = await services.GetUserMaster(App.apiUrl, Model.UserSlave.IdMaster);

            if (Model.UserSlave.Type == 1)
            {
                // UserDataLayout is the billing SALVA button.
                UserDataLayout.IsEnabled = false;
                UserDataLayout.Opacity = 0.4;
                // InputTransparent stops taps from reaching the fields, so nothing can be edited,
                // while the disabled button prevents saving.
                UserDataFieldsLayout.InputTransparent = true;
            }
        }
        /// <summary>
        /// This sends the master record in UserData. It then refreshes the cached "User" entry,
        /// which holds the UserSlaveAPI, by re-reading it with the slave Id.
        /// </summary>
        async void UpdateUserDataClicked(object sender, EventArgs e)
        {

            var response = await services.PutUser(App.apiUrl, Model.UserData);

            if (response.Status)
            {
                await DisplayAlert("SUCCESSO!", "Dati profilo aggiornati", "OK");
                
                UserSlaveAPI user = await services.GetUser(App.apiUrl, Model.UserSlave.Id);
                Application.Current.Properties["User"] = user;
                // Properties changes stay in memory until SavePropertiesAsync writes them to
                // storage.
                await Application.Current.SavePropertiesAsync();
            }
            else
            {
                await DisplayAlert("ATTENZIONE!", "Non è stato possibile aggiornare i dati", "CANCELLA");
            }

        }

        async void DeleteClicked(object sender, EventArgs e)
        {
            try
            {
                // With both accept and cancel labels, DisplayAlert returns true only when "SI" is
                // chosen.
                var answer = await DisplayAlert("Attenzione!", "Confermi la cancellazione dell'account?", "SI", "NO");

                if (answer)
                {
                    var response = await services.DeleteUserSlave(App.apiUrl, Model.UserSlave.Id);

                    if (response.Status)
                    {
                        await DisplayAlert("SUCCESSO!", "Dipendente cancellato dal proprio profilo", "OK");
                        // The remembered email and password are blanked so they no longer point at
                        // the deleted account.
                        Settings.lastEmail = "";
                        Settings.lastPassword = "";
                        Application.Current.Properties.Remove("User");

                        // A fresh MainPage replaces the whole stack, so back cannot return to the
                        // deleted account's pages.
                        Application.Current.MainPage = new NavigationPage(new MainPage());
                    }
                    else
                    {
                        await DisplayAlert("Errore", "Si è verificato un errore durante la cancellazione!", "OK");
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // This handles any exception thrown by the confirmation or the delete call inside
                // the try.
                await DisplayAlert("Errore", "Si è verificato un errore durante la cancellazione!", "OK");
            }


        }

        /// <summary>
        /// This follows the same flow as UpdateUserDataClicked, but it sends the slave record bound
        /// to the user fields.
        /// </summary>
        async void UpdateUserSlaveInfoClicked(object sender, EventArgs e)
        {
            var response = await services.PutUserSlave(App.apiUrl, Model.UserSlave);

            if (response.Status)
            {
                await DisplayAlert("SUCCESSO!", "Dati profilo aggiornati", "OK");

                UserSlaveAPI userApi = await services.GetUser(App.apiUrl, Model.UserSlave.Id);
                Application.Current.Properties["User"] = userApi;
                await Application.Current.SavePropertiesAsync();
            }
            else
            {
                await DisplayAlert("ATTENZIONE!", "Non è stato possibile aggiornare i dati", "CANCELLA");
            }


        }

        void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                this.Navigation.PopAsync();
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        void OpenDisabilitiesPanel_Clicked(object sender, EventArgs e)
        {
            // DisabilityPage receives the master Id, not the slave user's Id.
            this.Navigation.PushAsync(new DisabilityPage(Model.UserSlave.IdMaster));
        }
    }

}
