/*
 * A form page for adding a car to the user whose id is passed in. When the page appears it loads
 * the car makes from the API into the bound view model. Picking a make stores it and fetches that
 * make's models. The add button checks the fields, builds an EP24C_Cars record, posts it, and
 * returns to the previous page only if the post succeeds.
 */
using System;
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddCarPage : ContentPage
    {
        CarViewModel Model = new CarViewModel();
        ApiServices services = new ApiServices();

        public AddCarPage(int idMaster)
        {
            // The default back button is hidden, so backButton_Clicked is the page's own way back.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();

            Model.IdUser = idMaster;

            // The XAML bindings read the make and model lists and the selections from this view
            // model.
            BindingContext = Model;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so the makes are fetched again each time the page is
            // shown.
            Model.CarMake = await services.GetCarMakes(App.apiUrl);
        }

        async void AddCar_Clicked(System.Object sender, System.EventArgs e)
        {
            UserDialogs.Instance.ShowLoading("Attendere...");
            // Plate, color, make and model are all required; an empty string counts as missing,
            // the same as null.
            if(PlateTxt.Text != null && PlateTxt.Text != "" 
                &  Model.CarMakeSelected != null 
                & Model.CarModelSelected != null 
                & ColorTxt.Text != null && ColorTxt.Text != "")
            {
                EP24C_Cars car = new EP24C_Cars
                {
                    IdMaster = Model.IdUser,
                    Plate = PlateTxt.Text,
                    Model = Model.CarModelSelected.Description,
                    IdcarModel = Model.CarModelSelected.IdCarModel,
                    Color = ColorTxt.Text,
                };

                var RestResult = await services.AddCar(App.apiUrl, car);
                if (RestResult.Status == true)
                {
                    await DisplayAlert("SUCCESSO!", "Auto aggiunta correttamente", "OK");
                    await Navigation.PopAsync();
                }
                else
                    await DisplayAlert("ATTENZIONE!", "Si è verificato un problema durante l'aggiunta dell'auto", "CANCELLA");
            }
            else
            {
                await DisplayAlert("ATTENZIONE!", "Inserire i campi richiesti", "RIPROVA");
            }

            // Reached after the success, failure and validation branches alike, so the spinner
            // shown above is closed in each of them.
            UserDialogs.Instance.HideLoading();
        }

        private void backButton_Clicked(object sender, EventArgs e)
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

        async void Picker_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                var picker = (CarMake)((Picker)sender).SelectedItem;
                // A null item or an id of zero or less is ignored, and the previous make and
                // models stay as they were.
                if (picker != null && picker.Id > 0)
                {
                    Model.CarMakeSelected = picker;
                    Model.CarModel = await services.GetCarModels(App.apiUrl, picker.Id);
                }
            }
            catch (Exception)
            {
                DisplayAlert("Attenzione", "Non è stato possibile caricare i modelli per la marca selezionata", "RIPROVA");
            }
        }
    }
}
