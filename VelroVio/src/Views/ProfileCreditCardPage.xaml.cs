/*
 * Shows the user's saved credit cards, fetched from the API each time the page appears, with
 * delete-after-confirmation and a search bar that filters by last four digits. The view model
 * holds the full fetched list in StaticUserCreditCards and the displayed list in UserCreditCards.
 * Searching always filters the full list, so typing and erasing never loses cards.
 */
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProfileCreditCardPage : ContentPage
	{
        ProfileViewModel Model = new ProfileViewModel();
        ApiServices services = new ApiServices();
        /// <summary>
        /// Static, so every instance shares it; each constructor call overwrites it. Loading,
        /// adding and deleting all read it.
        /// </summary>
        private static int idUser;

        public ProfileCreditCardPage (int idMaster)
		{
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent ();
            idUser = idMaster;
		}
        protected override async void OnAppearing()
        {
            await LoadCreditCards();
            // Sums 40 and 10 per card, then halves with integer division: 4 cards give (160 + 40)
            // / 2 = 100, and 1 card gives 25.
            CreditCardsList.HeightRequest = ((40 * Model.UserCreditCards.Count) + (10 * Model.UserCreditCards.Count)) / 2;
            BindingContext = Model;
        }
        private async System.Threading.Tasks.Task LoadCreditCards()
        {
            Model.StaticUserCreditCards = await services.GetCreditCards(App.apiUrl, idUser);
            // Both properties point to the same list, so the page starts unfiltered. A search
            // later replaces only UserCreditCards.
            Model.UserCreditCards = Model.StaticUserCreditCards;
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
        private async void AddCreditCard_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new AddCreditCardPage(idUser));
        }

        private async void DeleteCreditCard_Clicked(object sender, EventArgs e)
        {
            bool answer = await DisplayAlert("Cancellazione carta di credito", "Sei sicuro di voler cancellare la carta di credito selezionata?", "Si", "No");

            if (answer)
            {
                // The tapped button's CommandParameter carries the card id, passed on as a string.
                var id = ((ImageButton)sender).CommandParameter.ToString();
                var result = await services.DeleteCreditCard(App.apiUrl, id);

                if (result.Status)
                {
                    await DisplayAlert("SUCCESSO!", "Carta di credito cancellata dal proprio profilo", "OK");
                    // Reloading resets both lists from the API, so the deleted card disappears and
                    // any active search filter is dropped.
                    await LoadCreditCards();
                }
                else await DisplayAlert("Errore", "C'è stato un problema durante la cancellazione della carta di credito", "OK");
            }
        }
        private void SearchBar_Focused(object sender, FocusEventArgs e)
        {
            // Focus and unfocus swap the colours and placeholder text between these two styles.
            SearchCreditCardBar.BackgroundColor = Color.FromHex("#d86c65");
            SearchCreditCardBar.Placeholder = "Ricerca carta di credito";
            SearchCreditCardBar.PlaceholderColor = Color.White;
        }

        private void SearchBar_Unfocused(object sender, FocusEventArgs e)
        {
            SearchCreditCardBar.BackgroundColor = Color.White;
            SearchCreditCardBar.Placeholder = "Ricerca carta di credito | clicca qui";
            SearchCreditCardBar.PlaceholderColor = Color.FromHex("#5087c6");
        }

        private void SearchCreditCardBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var searchBar = (SearchBar)sender;
            Model.UserCreditCards = GetSearchResults(searchBar.Text);
        }
        private List<CreditCard> GetSearchResults(string queryString)
        {
            // A cleared bar gives null text, which becomes "". Contains("") matches every card, so
            // the full list comes back.
            var normalizedQuery = queryString?.ToLower() ?? "";
            return Model.StaticUserCreditCards.Where(f => f.LastFour.ToLowerInvariant().Contains(normalizedQuery)).ToList();
        }
    }
}
