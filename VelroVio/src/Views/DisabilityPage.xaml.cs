/*
 * Lists the disability requests the API returns for one master id, newest first, showing them a
 * page at a time, with requests past their deadline hidden unless a checkbox is ticked. Every time
 * the page appears it resets the shared DisabilityViewModel, reloads the data and rebuilds the
 * visible list. LazyLoader then appends further pages, and TriggerChange_Clicked rebuilds the list
 * when the checkbox changes. A row's button opens the car page, hides itself or deletes the
 * request, depending on the request's status, and the add-request panel shows only while no
 * visible request has status 0.
 */
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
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
    public partial class DisabilityPage : ContentPage
    {

        /// <summary>
        /// This single view model is the binding context and is also handed to AddDisabilityPage
        /// and AddCarDisability, so whatever those pages change is shared with this one.
        /// </summary>
        private readonly DisabilityViewModel Model = new DisabilityViewModel();
        private readonly ApiServices service = new ApiServices();
        
        public DisabilityPage(int IdMaster)
        {
            NavigationPage.SetHasBackButton(this, false);

            InitializeComponent();

            Model.IdMaster = IdMaster;

            BindingContext = Model;
        }

        /// <summary>
        /// Runs on every appearance, including a return from a pushed page, so edits made there
        /// show up after a full reload.
        /// </summary>
        protected async override void OnAppearing()
        {   
            base.OnAppearing();

            await InitializeDisabilitiesPanel();
        }

        private async Task InitializeDisabilitiesPanel()
        {

            // Fresh collections and cleared lists drop results from any earlier appearance, and
            // resetting Indexer to Increment means a reload shows only the first page again.
            Model.ActiveCarList = new ObservableCollection<EP24C_Cars>();
            Model.AvailableCarList = new ObservableCollection<EP24C_Cars>();
            Model.DisabilitiesToDisplay = new ObservableCollection<UserDisabilityDetailModel>();

            Model.DisabilityRequests.Clear();
            Model.FileHashes.Clear();
            Model.DisabilityRequestSelected = null;
            Model.Indexer = Model.Increment;
            

            // With a null or empty result the visible list stays empty, so CheckAddRequestButton
            // shows the add panel.
            var disabilities = await service.GetUserDisability(App.apiUrl, Model.IdMaster);
            if (disabilities == null || !disabilities.Any())
            {
                CheckAddRequestButton();
                return;
            }

            foreach(UserDisabilityDetailModel disability in disabilities)
            {
                // Past-deadline requests are set to status 3 in memory only. For example, a
                // deadline of yesterday gives status 3, and pressing that row's button then hides
                // it instead of deleting.
                if(disability.UsersDisability.DtDeadline.Date < DateTime.Today)
                {
                    disability.UsersDisability.Status = 3;
                }
            }

            // OrderByDescending is a stable sort, so requests inserted on the same day keep the
            // API's order.
            disabilities = disabilities.OrderByDescending(a => a.UsersDisability.DtInsert.Date).ToList();

            Model.DisabilityRequests.AddRange(disabilities);

            // Example: with Indexer 10, the box unticked, and 15 requests of which 4 are expired,
            // the first 10 of the 11 unexpired requests are shown.
            var filteredDisabilities = ShowExpired.IsChecked == true ?
                Model.DisabilityRequests.Take(Model.Indexer):
                Model.DisabilityRequests.Where(x => x.UsersDisability.DtDeadline.Date >= DateTime.Today).Take(Model.Indexer);

            Model.DisabilitiesToDisplay = new ObservableCollection<UserDisabilityDetailModel>(filteredDisabilities);

            CheckAddRequestButton();
        }

        private void CheckAddRequestButton()
        {
            var disabled = !Model.DisabilitiesToDisplay.Any(x => x.UsersDisability.Status == 0);
            MasterManageLayout.IsVisible = disabled;
            MasterManageLayout.IsEnabled = disabled;
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private void AddDisability_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new AddDisabilityPage(Model));
        }
        
        private async void ChangeDisability_Clicked(object sender, EventArgs e)
        {
            ImageButton button = ((ImageButton)sender);
            // The cast expects the row's request in CommandParameter.
            UserDisabilityDetailModel disability = (UserDisabilityDetailModel)button.CommandParameter;
            
            if(disability == null)
            {
                DisplayAlertSync("Impossibile modificare la richiesta", "Errore");
                return;
            }

            // Status 1 opens the car page with this request selected, status 3 hides the button,
            // and every other status, 0 included, leads to deletion.
            switch (disability.UsersDisability.Status)
            {
                case 1:
                    Model.DisabilityRequestSelected = disability;
                    await Navigation.PushAsync(new AddCarDisability(Model));
                    break;
                case 3:
                    button.IsVisible = false;
                    button.IsEnabled = false;
                    break;
                default:
                    await DeleteDisability(disability);
                    break;
            }
        }

        private async Task DeleteDisability(UserDisabilityDetailModel disability)
        {
            // Nothing is sent to the server unless the user confirms with Elimina.
            if (!await DisplayAlert("Sei sicuro?", "La cancellazione della richiesta sarà irreversibile ed immediata", "Elimina", "Annulla"))
                return;

            var response = await service.DeleteUserDisability(App.apiUrl, disability.UsersDisability.Id);
            if (response != null)
            {
                DisplayAlertSync(response.Message, response.Status ? "Successo" : "Errore");
                if (response.Status)
                {
                    if (Model.DisabilityRequests != null && Model.DisabilityRequests.Contains(disability))
                    {
                        Model.DisabilityRequests.Remove(disability);
                    }

                    if (Model.DisabilitiesToDisplay != null && Model.DisabilitiesToDisplay.Contains(disability))
                    {
                        // The remaining rows are copied into a new collection that is assigned to
                        // DisabilitiesToDisplay.
                        List<UserDisabilityDetailModel> disabilities = new List<UserDisabilityDetailModel>(Model.DisabilitiesToDisplay.ToList());
                        disabilities.Remove(disability);

                        Model.DisabilitiesToDisplay.Clear();
                        Model.DisabilitiesToDisplay = new ObservableCollection<UserDisabilityDetailModel>(disabilities);
                    }
                }
            }
            else
            {
                DisplayAlertSync("Il server non ha potuto elaborare la richiesta", "Errore");
            }

            // Runs after failures too, so the panel matches whatever list is now visible.
            CheckAddRequestButton();
        }

        private void DisplayAlertSync(string message, string error = "Errore")
        {
            // The alert task is discarded, so callers carry on while the dialog is still open.
            _ = DisplayAlert(error, message, "OK");
        }

        private async void LazyLoader(object sender, EventArgs e)
        {
            // The busy flag stops overlapping loads while the 500 ms delay is pending.
            if (Model.IsBusyCollection == true)
                return;

            Model.IsBusyCollection = true;

            // The rows shown are the first ones of the full or the unexpired list, so the next page
            // starts after as many rows of that same list.
            var disabilities = ShowExpired.IsChecked == true ? Model.DisabilityRequests :
                Model.DisabilityRequests.Where(x => x.UsersDisability.DtDeadline.Date >= DateTime.Today);
            // Example: with 10 rows shown and Increment 10, Skip(10).Take(10) yields rows 11 to 20
            // of the chosen list.
            disabilities = disabilities.Skip(Model.DisabilitiesToDisplay.Count).Take(Model.Increment);

            if (disabilities != null && disabilities.Any())
            {
                Loader.IsVisible = true;
                await Task.Delay(500);
                Loader.IsVisible = false;

                foreach (var disability in disabilities)
                {
                    Model.DisabilitiesToDisplay.Add(disability);
                }

                // Indexer grows by one page, so a checkbox change keeps the number of rows already
                // loaded.
                Model.Indexer += Model.Increment;
            }

            Model.IsBusyCollection = false;
        }

        private void TriggerChange_Clicked(object sender, CheckedChangedEventArgs e)
        {
            if (sender is CheckBox checkBox)
            {
                // When ticked, the first Indexer requests of the full list are shown. When
                // unticked, only the rows already visible are filtered to those whose deadline is
                // today or later, without topping the list back up to Indexer.
                var filteredDisabilities = checkBox.IsChecked == true ?
                Model.DisabilityRequests.Take(Model.Indexer) :
                Model.DisabilitiesToDisplay.Where(x => x.UsersDisability.DtDeadline.Date >= DateTime.Today);

                Model.DisabilitiesToDisplay = new ObservableCollection<UserDisabilityDetailModel>(filteredDisabilities);
            }
        } 

    }
}
