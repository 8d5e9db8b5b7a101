/*
 * Collects a new employee's names, email and password for the master user whose id the page
 * receives. It checks that every field is filled and that both passwords match, then sends the
 * data through ApiServices.AddUserSlave to App.masterUrl. On success it confirms and returns to
 * the previous page; otherwise an alert explains the problem.
 */
using System;

using Acr.UserDialogs;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using VelroVio.Models;
using VelroVio.Services;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddUserSlavePage : ContentPage
    {
        /// <summary>
        /// Static, so it is shared by every instance: each new page overwrites it, and the click
        /// handler reads whichever id was stored last.
        /// </summary>
        static int idUser;

        ApiServices services = new ApiServices();

        public AddUserSlavePage(int idMaster)
        {
            // The default back button is hidden, so backButton_Clicked is the page's way back.
            NavigationPage.SetHasBackButton(this, false);

            InitializeComponent();
            idUser = idMaster;
        }

        async void AddUserSlave_Clicked(object sender, EventArgs e)
        {
            UserDialogs.Instance.ShowLoading("Attendere...");

            // The non-short-circuit & still evaluates all five checks. Null or empty text fails,
            // but whitespace-only text passes.
            if ((FirstnameTxt.Text != null && FirstnameTxt.Text != "") &
                (LastnameTxt.Text != null && LastnameTxt.Text != "") &
                (EmailTxt.Text != null && EmailTxt.Text != "") &
                (PasswordTxt.Text != null && PasswordTxt.Text != "") &
                (ConfirmPasswordTxt.Text != null && ConfirmPasswordTxt.Text != "")
                )
            {
                if(PasswordTxt.Text == ConfirmPasswordTxt.Text)
                {
                    SlaveOptions slaveOptions = new SlaveOptions()
                    {
                        IdMaster = idUser,
                        FirstName = FirstnameTxt.Text,
                        LastName = LastnameTxt.Text,
                        Email = EmailTxt.Text,
                        Password = PasswordTxt.Text
                    };

                    var responseApi = await services.AddUserSlave(App.masterUrl, slaveOptions);

                    // Status alone decides which alert is shown; the page is popped only on
                    // success.
                    if (responseApi.Status)
                    {
                        await DisplayAlert("SUCCESSO!", "Dipendente aggiunto correttamente", "OK");

                        await Navigation.PopAsync();
                    } else
                    {
                        await DisplayAlert("ATTENZIONE!", "Si è verificato un problema durante l'aggiunta del dipendente", "CANCELLA");
                    }
                }
                else
                {
                    await DisplayAlert("Attenzione!", "Le password non coincidono", "OK");
                }
            }
            else
            {
                await DisplayAlert("Attenzione!", "E' necessario compilare tutti i campi", "OK");
            }

            UserDialogs.Instance.HideLoading();
        }

        private void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The task is not awaited, so the catch sees only exceptions raised before
                // PopAsync returns.
                Navigation.PopAsync();
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }
    }
}
