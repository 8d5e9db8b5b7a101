/*
 * Shows one user's subscriptions in a list, fetched from ApiServices each time the page appears.
 * Three collections on the view model carry the data in stages: SubscriptionsAll holds the fetched
 * rows, SubscriptionsStatic the rows left after the expired filter, and Subscriptions the rows
 * bound to the list after the search text. The checkbox and search bar handlers rebuild the later
 * stages from the earlier ones, and tapping a row expands it while collapsing the row expanded
 * before. Add, edit and document buttons push other pages, while delete calls the service and
 * reloads.
 */
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionPage : ContentPage
    {
        /// <summary>
        /// Becomes the BindingContext only after the first load in OnAppearing, and tracks the
        /// expanded row in OldSubscriptionSelected.
        /// </summary>
        SubscriptionViewModel Model = new SubscriptionViewModel();
        ApiServices services = new ApiServices();
        /// <summary>
        /// The user passed in supplies the Id for the API query and the Type for the manage-layout
        /// check; the navigation back arrow is hidden, so backButton_Clicked is the way back.
        /// </summary>
        public SubscriptionPage(UserSlaveAPI user)
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            Model.User = user;
        }

        /// <summary>
        /// Runs again whenever the page reappears, for example after the add or edit page is
        /// popped, so the list is refetched each time.
        /// </summary>
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            loaderLayout.IsVisible = true;
            await LoadSubscriptions();
                
            // Each row gets 35 units of height, since (40n + 30n) / 2 = 35n; with 4 rows this
            // gives (160 + 120) / 2 = 140. The sum 70n is always even, so the integer division
            // loses nothing.
            SubscriptionList.HeightRequest = ((40 * Model.Subscriptions.Count) + (30 * Model.Subscriptions.Count)) / 2;
            // Users of Type 1 do not see the manage layout.
            if (Model.User.Type == 1)
            {
                MasterManageLayout.IsVisible = false;
            }
            // Set after loading, so the bindings see the filled collections at once.
            BindingContext = Model;
            loaderLayout.IsVisible = false;
        }
        #region LOAD_EVERYTHING
        async Task LoadSubscriptions()
        {
            Model.SubscriptionsAll = new System.Collections.ObjectModel.ObservableCollection<SubscriptionModel>(await services.GetSubscriptions(App.apiUrl, Model.User.Id));
            // Reads the current checkbox state so a reload keeps the chosen expired filter.
            if(ShowExpired.IsChecked == false)
            {
                Model.SubscriptionsStatic = new System.Collections.ObjectModel.ObservableCollection<SubscriptionModel>(Model.SubscriptionsAll.Where(x => x.isExpired == false).ToList());
            }
            else
            {
                // Here all three properties refer to the same collection instance, so in-place
                // changes to Subscriptions also show in the other two.
                Model.SubscriptionsStatic = Model.SubscriptionsAll;
            }
            Model.Subscriptions = Model.SubscriptionsStatic;
        }
        #endregion


        private async void AddSubscription_Clicked(object sender, EventArgs e)
        {
            // The permission check reads the user stored in application properties, not
            // Model.User; the cast throws if the "User" key is absent.
            var _user = (UserSlaveAPI)Application.Current.Properties["User"];

            if (_user.DisableSubscription==false)
                await this.Navigation.PushAsync(new AddSubscriptionPage(Model.User));
            else
                await DisplayAlert("Attenzione!", "Utente non abilitato per la creazione dell'abbonamento", "OK");
            return;
        }

        private void backButton_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // PopAsync is not awaited, so the catch sees only exceptions thrown before the
                // task is returned.
                this.Navigation.PopAsync();
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        private async void DeleteSubscription_Clicked(object sender, EventArgs e)
        {
            bool answer = await DisplayAlert("Cancellazione abbonamento", "Sei sicuro di voler cancellare l'abbonamento selezionato?", "Si", "No");
            if (answer)
            {
                ImageButton btn = (ImageButton)sender;
                // The button's CommandParameter holds the subscription id; it is turned into text
                // and parsed, so a non-numeric value throws FormatException.
                int SubId = Convert.ToInt32(btn.CommandParameter.ToString());
                var servicesResponse = await services.DeleteSubscription(App.apiUrl, SubId);
                if(servicesResponse.Status == true)
                {
                    await DisplayAlert("SUCCESSO!", "abbonamento cancellato dal proprio profilo", "OK");
                    // Reloading replaces all three collections, so any text in the search bar is
                    // not reapplied; the list height follows the reloaded rows.
                    await LoadSubscriptions();
                    SubscriptionList.HeightRequest = ((40 * Model.Subscriptions.Count) + (30 * Model.Subscriptions.Count)) / 2;
                }
                else
                    await DisplayAlert("Errore", "C'è stato un problema durante la cancellazione dell'abbonamento", "OK");
            }
        }

        private async void EditSubscription_Clicked(object sender, EventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            // Unlike delete, this button's CommandParameter is the whole SubscriptionModel.
            SubscriptionModel subscription = (SubscriptionModel)btn.CommandParameter;
            await this.Navigation.PushAsync(new EditSubscriptionPage(subscription, Model.User.Id));
        }

        private void SubscriptionList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            SubscriptionModel subscription = e.Item as SubscriptionModel;

            HideOrShowItem(subscription);
        }

        /// <summary>
        /// Tapping A shows A; tapping B then hides A and shows B; tapping B again hides it, but B
        /// stays the remembered row, so a further tap on B shows it again.
        /// </summary>
        private void HideOrShowItem(SubscriptionModel subscription)
        {
            if (Model.OldSubscriptionSelected == subscription)
            {
                subscription.isVisible = !subscription.isVisible;
                updateSubscriptionsView(subscription);
            }
            else
            {
                if(Model.OldSubscriptionSelected != null)
                {
                    Model.OldSubscriptionSelected.isVisible = false;
                    updateSubscriptionsView(Model.OldSubscriptionSelected);
                }
                subscription.isVisible = true;
                updateSubscriptionsView(subscription);
                Model.OldSubscriptionSelected = subscription;
            }
        }

        /// <summary>
        /// Removing and reinserting at the same index makes the observable collection raise change
        /// notices, so the list redraws the row with its new isVisible. If the item is not in the
        /// list, IndexOf returns -1, Insert throws, and the empty catch swallows it.
        /// </summary>
        private void updateSubscriptionsView(SubscriptionModel subscription)
        {
            try
            {
                var index = Model.Subscriptions.IndexOf(subscription);
                Model.Subscriptions.Remove(subscription);
                Model.Subscriptions.Insert(index, subscription);
            }
            catch (Exception)
            {

            }
        }

        #region SUBSCRIPTION_SEARCH_BAR

        private void SearchSubscriptionBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            SearchBar searchBar = (SearchBar)sender;
            // Each keystroke replaces Subscriptions with a new filtered collection; the list
            // height is not recomputed here.
            Model.Subscriptions = GetSearchResults(searchBar.Text);
        }

        private System.Collections.ObjectModel.ObservableCollection<SubscriptionModel> GetSearchResults(string queryString)
        {
            // Convert to lower invariant for case insensitive comparison
            string normalizedQuery = queryString?.ToLower() ?? "";

            // Searches only SubscriptionsStatic, so the expired filter still applies; an empty
            // query matches every row, which restores the full filtered list when the text is
            // cleared.
            return new System.Collections.ObjectModel.ObservableCollection<SubscriptionModel>(
                    Model.SubscriptionsStatic.Where(f => f.Parking.ToLowerInvariant().Contains(normalizedQuery)).ToList()
                );
        }

        private void SearchSubscriptionBar_Focused(object sender, FocusEventArgs e)
        {
            // Focus and unfocus swap the background, placeholder text and placeholder colour.
            SearchSubscriptionBar.BackgroundColor = Color.FromHex("#d86c65");

            SearchSubscriptionBar.Placeholder = "Ricerca abbonamento";
            SearchSubscriptionBar.PlaceholderColor = Color.White;
        }

        private void SearchSubscriptionBar_Unfocused(object sender, FocusEventArgs e)
        {
            SearchSubscriptionBar.BackgroundColor = Color.White;

            SearchSubscriptionBar.Placeholder = "Ricerca abbonamento | clicca qui";
            SearchSubscriptionBar.PlaceholderColor = Color.FromHex("#5087c6");
        }
        #endregion

        private async void ShowDocument_Clicked(object sender, EventArgs e)
        {
            await this.Navigation.PushAsync(new DocumentPage(Model.User));
        }

        /// <summary>
        /// Reapplies the same filter as LoadSubscriptions without refetching, and any search
        /// results are replaced by the whole filtered list.
        /// </summary>
        private void ShowExpired_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if(ShowExpired.IsChecked == true)
            {
                Model.SubscriptionsStatic = Model.SubscriptionsAll;
                Model.Subscriptions = Model.SubscriptionsStatic;
            }
            else
            {
                Model.SubscriptionsStatic = new System.Collections.ObjectModel.ObservableCollection<SubscriptionModel>(Model.SubscriptionsAll.Where(x => x.isExpired == false).ToList());
                Model.Subscriptions = Model.SubscriptionsStatic;
            }

            // Same 35-units-per-row height as after loading.
            SubscriptionList.HeightRequest = ((40 * Model.Subscriptions.Count) + (30 * Model.Subscriptions.Count)) / 2;
        }
    }
}
