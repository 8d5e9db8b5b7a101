/*
 * A Xamarin.Forms page that collects a car park, a plan, a user and a start date, then asks the
 * API to create a subscription. OnAppearing builds the view model and loads the lists the pickers
 * choose from. The picker handlers then narrow the plans to the chosen park, fetch the price and
 * work out the end date. A park has to be picked before a plan, since both the plan filter and the
 * price lookup read IdParking. A successful submit fetches the new subscription and replaces this
 * page with EditSubscriptionPage.
 */
using System;
using System.Linq;
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddSubscriptionPage : ContentPage
    {
        /// <summary>
        /// Each page has its own Model, so a later AddSubscriptionPage starts from its own user
        /// and empty choices; OnAppearing loads it once per page.
        /// </summary>
        SubscriptionViewModel Model;
        ApiServices services = new ApiServices();
        UserSlaveAPI user;

        public AddSubscriptionPage(UserSlaveAPI userModel)
        {
            // The default back arrow is hidden; backButton_Clicked pops the page instead.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            user = userModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Model == null)
            {
                Model = new SubscriptionViewModel();
                Model.IdUser = user.Id;
                Model.User = user;
                Model.Users = new System.Collections.Generic.List<UserSlaveAPI>();
                Model.Users.Add(Model.User);
                // The passed user is added first, so it is always the first entry; a null or empty
                // slave list leaves it as the only one.
                var slaves = await services.GetUserSlaves(App.apiUrl, Model.IdUser);
                if (slaves != null && slaves.Count > 0)
                {
                    Model.Users.AddRange(slaves);
                }

                // Parks are looked up by the passed user's IdMaster, so choosing a different user
                // later does not change this list.
                Model.Parkings = await services.GetSubscriptionParkings(App.apiUrl, Model.User.IdMaster);
                Model.SubscriptionTypes = await services.GetSubscriptionTypes(App.apiUrl);
                Model.FromDate = DateTime.Now;
                Model.ToDate = DateTime.Now;
            }
            BindingContext = Model;
        }

        async void AddSubscription_Clicked(object sender, EventArgs e)
        {
            LoaderVisible(true);
            try
            {
                // Both ids start at zero, so a missing park or plan stops here. IdUser is not
                // checked because OnAppearing always sets it.
                if (Model.IdParking > 0 && Model.IdSubscription > 0)
                {
                    SubscriptionCreateModel create = new SubscriptionCreateModel();
                    create.IdUser = Model.IdUser;
                    create.IdParking = Model.IdParking;
                    create.FromDate = Model.FromDate;
                    create.ToDate = Model.ToDate;
                    create.SubscriptionType = Model.IdSubscription;
                    // Amount is the price fetched when the plan was picked.
                    create.Amount = Model.TotalPrice;
                    var response = await services.AddSubscription(App.apiUrl, create);
                    if (response.Status)
                    {
                        // On success the Message carries the new subscription's id as text. A
                        // non-numeric value throws here and ends in the generic alert below.
                        int idSubscription = Convert.ToInt32(response.Message);
                        var model = await services.GetSubscriptionById(App.apiUrl, idSubscription);
                        // Names come from the current selections and fall back to an empty string
                        // when nothing is selected.
                        model.Parking = Model.ParkingSelected != null ? Model.ParkingSelected.Name : "";
                        model.Type = Model.SubscriptionTypeSelected != null ? Model.SubscriptionTypeSelected.subscriptionTypes.Name : "";

                        await Navigation.PushAsync(new EditSubscriptionPage(model, Model.IdUser));
                        // This page is removed after the push, so going back from the edit page
                        // skips it.
                        Navigation.RemovePage(this);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(response.Message))
                            await DisplayAlert("Attenzione!", response.Message, "OK");
                        else
                            await DisplayAlert("Attenzione!", "Non è stato possibile creare l'abbonamento!", "OK");
                    }
                }
                else
                {
                    await DisplayAlert("Attenzione!", "Selezionare i campi obbligatori", "OK");
                }
            }
            catch (Exception)
            {
                await DisplayAlert("Attenzione!", "Al momento non è possibile creare un abbonamento!", "OK");
            }
            // Each path through the try and catch ends here, so the overlay is always cleared
            // after an alert or a failed call.
            LoaderVisible(false);
        }

        private void LoaderVisible(bool visible)
        {
            if (visible)
            {
                // The form is dimmed and the loading layout is shown while the request runs.
                GlobalLayout.Opacity = .2;
                aiLayout.IsVisible = true;
            }
            else
            {
                GlobalLayout.Opacity = 1;
                aiLayout.IsVisible = false;
            }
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

        private void Parkings_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            var parking = (ParkingsModel)picker.SelectedItem;
            // For example, a park with Id 3 keeps only the plans whose idParking is 3.
            Model.SubscriptionTypesFiltered = Model.SubscriptionTypes.Where(x => x.idParking == parking.Id).ToList();
            Model.IdParking = parking.Id;
        }

        void UserSlaves_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            var user = (UserSlaveAPI)picker.SelectedItem;
            // Only IdUser changes, so the subscription can be created for a slave. Model.User and
            // the park list stay with the passed user.
            Model.IdUser = user.Id;
        }


        async void SubscriptionTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            var subType = (SubscriptionTypesModel)picker.SelectedItem;
            // The price and plan are reset first, so a cleared plan selection (a new car park)
            // shows zero and is not submitted with the previous park's plan.
            Model.TotalPrice = 0;
            Model.IdSubscription = 0;
            if (subType != null)
            {
                Model.SubscriptionType = subType;
                Model.IdSubscription = subType.subscriptionTypes.Id;
                // The price is specific to the pair of park and plan, so it is fetched again on
                // every plan change.
                Model.TotalPrice = await services.GetSubscriptionPrice(App.apiUrl, Model.IdParking, Model.IdSubscription);
                GetCheckoutDate();
            }
            BindingContext = Model;
        }

        void DatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            GetCheckoutDate();
        }

        private void GetCheckoutDate()
        {
            // Until a plan is chosen, changing the date leaves ToDate as it is.
            if (Model.SubscriptionType != null)
            {
                try
                {
                    // Quantity is nullable. A null value throws here and is reported by the alert
                    // below.
                    int quantity = Model.SubscriptionType.subscriptionTypes.Quantity.Value;
                    switch (Model.SubscriptionType.subscriptionTypes.TemporalUnity)
                    {
                        case "D":
                            // The end date is inclusive. Starting on the 10th with unit D and
                            // quantity 30, the plan ends 29 days later, on day 39 counted from the
                            // same month.
                            Model.ToDate = Model.FromDate.Date.AddDays(quantity).AddDays(-1);
                            break;
                        case "M":
                            // With unit M and quantity 1, a start on the 10th gives the 9th of the
                            // next month.
                            Model.ToDate = Model.FromDate.Date.AddMonths(quantity).AddDays(-1);
                            break;
                        case "Y":
                            Model.ToDate = Model.FromDate.Date.AddYears(quantity).AddDays(-1);
                            break;
                        // An unknown unit leaves ToDate unchanged.
                        default:
                            break;
                    }
                }
                catch (Exception)
                {
                    DisplayAlert("ERRORE!", "C'è stato un problema durante il ricalcolo dei giorni", "OK");
                }
            }
        }
    }
}
