/*
 * Runs a two-step form where the user whose id is passed in can optionally add a car and a credit
 * card, send them to the API, and go on to MainPage. All handlers share one
 * InformationPageViewModel that is also the binding context, so the XAML entries fill Model.Car
 * and Model.CreditCard directly. Toggling visibility moves between the car and card sections.
 * Picking a make loads its models, and text-change handlers update the next and confirm icons.
 */
using System;
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddInformationsPage : ContentPage
    {
        /// <summary>
        /// Acts as the binding context, so every handler reads user input from here rather than
        /// from the controls.
        /// </summary>
        InformationPageViewModel Model = new InformationPageViewModel();
        ApiServices services = new ApiServices();
        public AddInformationsPage(int idUser)
        {
            // Hides the navigation-bar back button; backBtn is the page's own control for stepping
            // between the two sections.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            Model.IdUser = idUser;
            this.BindingContext = Model;
        }

        /// <summary>
        /// Runs every time the page is shown, so Car and CreditCard are replaced with new objects
        /// tied to IdUser, and any earlier input is dropped before the make list is fetched.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Model.Car = new EP24C_Cars();
            Model.Car.IdMaster = Model.IdUser;
            Model.CreditCard = new CreditCardAPI();
            Model.CreditCard.CustomerId = Model.IdUser.ToString();
            Model.CarMake = await services.GetCarMakes(App.apiUrl);
        }

        /// <summary>
        /// Reverses GoToCreditCardView_Clicked, going from the card section back to the car
        /// section.
        /// </summary>
        private void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                AddCar.IsVisible = true;
                AddCreditCard.IsVisible = false;
                backBtn.IsVisible = false;
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        private void GoToCreditCardView_Clicked(object sender, EventArgs e)
        {
            AddCar.IsVisible = false;
            AddCreditCard.IsVisible = true;
            backBtn.IsVisible = true;
        }

        private async void Confirm_Clicked(object sender, EventArgs e)
        {
            var addCar = Model.Car;
            // With no model selected, IdcarModel becomes null and Model becomes an empty string.
            addCar.IdcarModel = Model.CarModelSelected?.IdCarModel;
            addCar.Model = Model.CarModelSelected != null ? Model.CarModelSelected.Description : "";
            var creditCard = Model.CreditCard;

            // A request is sent if either Plate or Number is non-null. Each part is then kept only
            // if its key field is also non-empty, otherwise that part is sent as null.
            if (addCar.Plate != null || creditCard.Number != null)
            {
                UserInformation userInformation = new UserInformation();
                userInformation.car = (addCar.Plate != null && addCar.Plate != "") ? addCar : null;
                userInformation.creditCard = (creditCard.Number != null && creditCard.Number != "") ? creditCard : null;

                var response = await services.AddUserInformation(App.apiUrl, userInformation);
                // A null response and Status false both lead to the error alert.
                if (response?.Status == true)
                {
                    await DisplayAlert("SUCCESSO!", "Dati inseriti correttamente", "OK");
                }
                else
                {
                    await DisplayAlert("ATTENZIONE!", "Si sono verificati uno o più errori durante il salvataggio dei dati aggiunitivi! Si prega di riprovare più tardi", "OK");
                }
            }
            // Navigation to MainPage happens whether or not anything was sent and whether or not
            // the save succeeded.
            await Navigation.PushAsync(new MainPage());
        }

        private void PlateTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A non-empty plate turns the next icon red and hides the skip option; clearing it
            // turns the icon gray and shows skip again.
            if (PlateTxt.Text != null && PlateTxt.Text != "")
            {
                NextStepAddCar.Source = "NextCircleRed.png";
                SkipAddCar.IsVisible = false;
            }
            else
            {
                NextStepAddCar.Source = "NextCircleGray.png";
                SkipAddCar.IsVisible = true;
            }
        }

        private void CardNumberTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Reads the bound model, not the entry. This handler only switches to the ready state
            // once Number, ExpirationDate and CVV are all non-empty, and nothing here switches it
            // back. The two handlers below repeat the same check.
            if ((Model.CreditCard.Number != null && Model.CreditCard.Number != "")
                && (Model.CreditCard.ExpirationDate != null && Model.CreditCard.ExpirationDate != "")
                && (Model.CreditCard.CVV != null && Model.CreditCard.CVV != ""))
            {
                ConfirmImage.Source = "NextCircleRed.png";
                ConfirmLbl.IsVisible = false;
            }
        }

        private void CardCVVTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((Model.CreditCard.Number != null && Model.CreditCard.Number != "")
                && (Model.CreditCard.ExpirationDate != null && Model.CreditCard.ExpirationDate != "")
                && (Model.CreditCard.CVV != null && Model.CreditCard.CVV != ""))
            {
                ConfirmImage.Source = "NextCircleRed.png";
                ConfirmLbl.IsVisible = false;
            }
        }

        private void CardExpireTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((Model.CreditCard.Number != null && Model.CreditCard.Number != "")
                && (Model.CreditCard.ExpirationDate != null && Model.CreditCard.ExpirationDate != "")
                && (Model.CreditCard.CVV != null && Model.CreditCard.CVV != ""))
            {
                ConfirmImage.Source = "NextCircleRed.png";
                ConfirmLbl.IsVisible = false;
            }
        }

        private async void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CarMake selectedItem = (CarMake)((Picker)sender).SelectedItem;
                // Ignores a null selection or a make whose Id is not positive.
                if (selectedItem != null && selectedItem.Id > 0)
                {
                    Model.CarMakeSelected = selectedItem;
                    // Replaces the model list on each new make. A failure here, including the cast
                    // above, shows an alert instead.
                    Model.CarModel = await services.GetCarModels(App.apiUrl, selectedItem.Id);
                }
            }
            catch (Exception)
            {
                await DisplayAlert("Attenzione", "Non è stato possibile caricare i modelli per la marca selezionata", "RIPROVA");
            }
        }
    }
}
