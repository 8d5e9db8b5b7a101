/*
 * Shows the cars linked to a user, fetched from the API, and lets the user delete one after
 * confirming, open the add-car page, or filter the list by plate. StaticUserCars keeps the full
 * fetched list, while UserCars is the displayed collection, rebuilt from it after loading, after
 * each deletion and on every search keystroke. OnAppearing loads the cars, sizes the list, hides
 * the add option for type 1 users, and only then sets the binding context.
 */
using VelroVio.Helpers;
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileCarPage : ContentPage
    {
        ProfileViewModel Model = new ProfileViewModel();
        ApiServices services = new ApiServices();

        /// <summary>
        /// UserSlave must be set here, because LoadCars reads its Id as soon as the page appears.
        /// </summary>
        public ProfileCarPage(UserSlaveAPI userModel)
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            Model.UserSlave = userModel;
        }

        /// <summary>
        /// Runs again whenever the page comes back into view, such as after returning from
        /// AddCarPage, so the list is reloaded each time.
        /// </summary>
        protected override async void OnAppearing()
        {
            await LoadCars();
            // Integer arithmetic that reduces to 25 per car: with 4 cars, (160 + 40) / 2 = 100.
            CarList.HeightRequest = (40 * Model.UserCars.Count + 10 * Model.UserCars.Count) / 2;
            if (Model.UserSlave.Type == 1)
            {
                AddCarLayout.IsVisible = false;
            }
            BindingContext = Model;
        }

        private async Task LoadCars()
        {
            Model.StaticUserCars = await services.GetUserCars(App.apiUrl, Model.UserSlave.Id);
            // The displayed collection is built as a separate copy, so filtering it never shrinks
            // StaticUserCars.
            Model.UserCars = new ObservableCollection<EP24C_Cars>(Model.StaticUserCars);
        }

        private async void AddCar_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new AddCarPage(Model.UserSlave.IdMaster));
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

        private async void DeleteCar_Clicked(object sender, EventArgs e)
        {
            bool delete = await DisplayAlert("Cancellazione auto", "Sei sicuro di voler cancellare l'auto selezionata?", "Si", "No");
            if (delete)
            {
                var button = ((ImageButton)sender);
                // The car comes from the CommandParameter of the tapped button, which must be
                // bound to that row's car.
                var car = (EP24C_Cars)button.CommandParameter;
                var result = await services.DeleteCar(App.apiUrl, car.Id);
                if (result.Status)
                {
                    await DisplayAlert("SUCCESSO!", "Auto cancellata dal proprio profilo", "OK");
                    // After removing the car from the full list, the displayed list is rebuilt
                    // from it, so every remaining car is shown regardless of the search text.
                    Model.StaticUserCars.Remove(car);
                    Model.UserCars = new ObservableCollection<EP24C_Cars>(Model.StaticUserCars);
                }
                else
                {
                    await DisplayAlert("Errore", result.Message, "OK");
                }
            }
        }

        private void SearchBar_Focused(object sender, FocusEventArgs e)
        {
            // Focusing and unfocusing swap colours and placeholder text to show the search bar's
            // state.
            SearchCarBar.BackgroundColor = Color.FromHex("#d86c65");
            SearchCarBar.Placeholder = "Ricerca veicolo";
            SearchCarBar.PlaceholderColor = Color.White;
        }

        private void SearchBar_Unfocused(object sender, FocusEventArgs e)
        {
            SearchCarBar.BackgroundColor = Color.White;
            SearchCarBar.Placeholder = "Ricerca veicolo | clicca qui";
            SearchCarBar.PlaceholderColor = Color.FromHex("#5087c6");
        }

        private void SearchCarBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var clickedSearchBar = (SearchBar)sender;
            Model.UserCars = new ObservableCollection<EP24C_Cars>(GetSearchResults(clickedSearchBar.Text));
        }

        private List<EP24C_Cars> GetSearchResults(string queryString)
        {
            // Text that is null, such as after the bar is cleared, becomes an empty string, which
            // Contains matches on every plate, so the full list is shown.
            var normalizedQuery = queryString?.ToLower() ?? "";

            return Model.StaticUserCars
                .Where(f => f.Plate.ToLowerInvariant().Contains(normalizedQuery)).ToList();
        }
    }
}
