/*
 * Shows one parking subscription and lets the user change its car plates, renew it, or pay for it
 * through a drop-in payment screen. The constructor copies the list item's descriptions and ids
 * into the bound view model, and OnAppearing then loads the full subscription and the plate limit
 * from the API. Plate edits are applied to the on-screen list at once, and each one is also queued
 * in Model.Cars; SaveCars_Clicked sends that queue to the server and then clears it. The payment
 * path runs GoToPayment, then StartPaymentProcess and GetPaymentConfig, then opens the drop-in;
 * the drop-in handlers then check out with the nonce, record the payment and move to SuccessPage.
 */
using VelroVio.Helpers;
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
    public partial class EditSubscriptionPage : ContentPage
    {
        //BRAINTREE
        private IPayService _payService;

        /// <summary>
        /// Bound view model. Model.Cars holds plate changes not yet saved: an entry with isDeleted
        /// false is a plate to add, and one with isDeleted true is a plate to remove.
        /// </summary>
        private SubscriptionViewModel Model = new SubscriptionViewModel();
        private ApiServices services = new ApiServices();
        /// <summary>
        /// Filled with the nonce and amount by the success handlers, then passed to
        /// BraintreeCheckout.
        /// </summary>
        public PaymentWithNonceOptions PaymentWithNonceOptions = new PaymentWithNonceOptions();
        /// <summary>
        /// Only used by OnAppearing to fetch the subscription. subscriptionIdParking is only used
        /// to ask for the plate limit.
        /// </summary>
        private long subscriptionId;
        public GetClientTokenResult ClientTokenResult = new GetClientTokenResult();
        /// <summary>
        /// Written by StartPaymentProcess and read by GetPaymentConfig. It can become null when the
        /// token download fails.
        /// </summary>
        private string paymentClientToken = "";
        private int subscriptionIdParking;


        /// <summary>
        /// Only ids and descriptions are stored here. Model.Subscription stays null until
        /// OnAppearing has fetched it, so the handlers that read it depend on that load. The system
        /// back button is hidden, and backButton_Clicked provides the way back.
        /// </summary>
        public EditSubscriptionPage(SubscriptionModel subscriptionModel, int idUser)
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            Model.ParkingDescription = subscriptionModel.Parking;
            Model.SubscriptionDescription = subscriptionModel.Type;
            subscriptionId = subscriptionModel.Id;
            subscriptionIdParking = subscriptionModel.IdParking;
            this.Model.IdUser = idUser;
            BindingContext = Model;
        }

        /// <summary>
        /// Runs on every appearance. It reloads the subscription and replaces CardInfo and Cars
        /// with new empty objects, so plate changes not yet saved are dropped whenever the page
        /// reappears.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            loaderLayout.IsVisible = true;
            Model.Subscription = await services.GetSubscriptionById(App.apiUrl, subscriptionId);
            Model.CarLimit = await services.GetMaxPlateSubscription(App.apiUrl, subscriptionIdParking);
            Model.CardInfo = new CardInfo();
            Model.Cars = new List<EP24C_Cars>();
            // The cast needs a UserSlaveAPI stored under the "User" key; a missing key or another
            // type throws.
            Model.User = (UserSlaveAPI)Application.Current.Properties["User"];
            // Users of Type 1 can neither pick cars nor pay. Remove buttons are drawn only for
            // Type 0, so a Type 1 user only sees the plates.
            if(Model.User.Type == 1)
            {
                ChooseCarLayout.IsVisible = false;
                PaymentBtnLayout.IsVisible = false;
            }
            SetCarActiveLayout();
            // Renewal is offered once the subscription has expired or ends in under 30 whole days.
            // TimeSpan.Days truncates, so 29 days and 23 hours counts as 29 and qualifies. A
            // subscription with no end date makes both tests false and is not offered renewal.
            if (Model.Subscription.ToDate < DateTime.Now || ((Model.Subscription.ToDate - DateTime.Now)?.Days < 30) )
            {
                // Even when the date qualifies, renewal is hidden if the user has subscriptions
                // disabled or if this subscription's parking is in the user's ParkingDisabled
                // list.
                if(!Model.User.DisableSubscription && !Model.User.ParkingDisabled.Contains(Model.Subscription.IdParking))
                    RenewFrameButton.IsVisible = true;
            }
            loaderLayout.IsVisible = false;
        }

        /// <summary>
        /// Rebuilds the whole list of plate chips from SubscriptionCars on every call, so it must
        /// run again after each change to that collection.
        /// </summary>
        private void SetCarActiveLayout()
        {
            CarsActive.Children.Clear();
            foreach (var car in Model.Subscription.SubscriptionCars.Where(x => !x.isDeleted))
            {
                StackLayout stackHorizontal = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 50,
                    BackgroundColor = Color.Transparent,
                    Padding = new Thickness(5, 0)
                };

                Label label = new Label
                {
                    Padding = new Thickness(5, 0),
                    Text = car.Plate,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HeightRequest = 40,
                    FontSize = 14
                };

                ImageButton removeCarBtn = new ImageButton
                {
                    Source = "Remove.png",
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    WidthRequest = 12,
                    Margin = new Thickness(1, 0, 0, 0),
                    BackgroundColor = Color.Transparent,
                };

                // A C# foreach variable is new on each iteration, so each button's lambda removes
                // its own car.
                removeCarBtn.Clicked += (s, e) => RemoveCar_Clicked(car);

                stackHorizontal.Children.Add(label);
                if(Model.User.Type == 0)
                    stackHorizontal.Children.Add(removeCarBtn);

                Frame frame = new Frame()
                {
                    CornerRadius = 25,
                    HasShadow = false,
                    Padding = new Thickness(0),
                    BackgroundColor = Color.FromHex("#777777"),
                    Content = stackHorizontal
                };

                CarsActive.Children.Add(frame);

            }
            // The save button shows only while changes are queued. A null Cars makes the
            // comparison false and hides it.
            SaveCarsFrameButton.IsVisible = Model.Cars?.Count > 0;
        }

        /// <summary>
        /// Moves the car from the subscription back to UserCars and toggles its queued state by
        /// plate. If no queued entry has this plate, the car is marked isDeleted and queued for
        /// removal. If one does, the plate was added since the last save, so that add is cancelled.
        /// Example: pick AB123, so Cars holds [AB123 add]; remove it, so Cars is empty and the save
        /// button hides.
        /// </summary>
        private void RemoveCar_Clicked(EP24C_Cars car)
        {
            Model.Subscription.SubscriptionCars.Remove(car);
            Model.Subscription.UserCars.Add(car);
            if(Model.Cars.Where(x => x.Plate == car.Plate).FirstOrDefault() == null)
            {
                car.isDeleted = true;
                Model.Cars.Add(car);
            }
            else
            {
                Model.Cars.Remove(car);
            }
            SetCarActiveLayout();
        }

        private void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // PopAsync is not awaited, so the catch only handles exceptions thrown while the
                // pop is being started.
                this.Navigation.PopAsync();
            }
            catch (Exception)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        private async void RenewSubscription_Clicked(object sender, EventArgs e)
        {
            // The id comes from the CommandParameter of the first gesture recognizer on the tapped
            // Frame, not from subscriptionId. The sender must be a Frame whose first recognizer is
            // a TapGestureRecognizer, or the casts throw.
            int idSubscription = Convert.ToInt32((((TapGestureRecognizer)((Frame)sender).GestureRecognizers[0]).CommandParameter).ToString());
            var response = await services.RenewSubscription(App.apiUrl, idSubscription);
            if (response.Status)
            {
                await DisplayAlert("Successo!", "Abbonamento Rinnovato", "OK");
                await this.Navigation.PopAsync();
            }
            else
            {
                // A server message is shown when there is one; otherwise a generic failure text is
                // shown.
                if (!String.IsNullOrEmpty(response.Message))
                {
                    await DisplayAlert("Attenzione!", response.Message, "OK");
                }
                else
                {
                    await DisplayAlert("Attenzione!", "Non è stato possibile rinnovare l'abbonamento", "OK");
                }
            }
        }

        private async Task StartPaymentProcess()
        {
            // The platform payment service is resolved here, so _payService is only set once this
            // method has run. GoToPayment reads CanPay after it, and GetPaymentConfig uses it.
            _payService = DependencyService.Get<IPayService>();

            using (var client = new System.Net.Http.HttpClient())
            {
                // The client token is requested for the user's IdMaster, not for IdUser.
                var url = App.braintreeUrl + string.Format("/Transactions/ClientToken?customerId={0}", Model.User.IdMaster);
                var tokenTask = client.GetStringAsync(url);

                try
                {
                    // The token download is awaited. If the body does not deserialize as
                    // GetClientTokenResult, the raw body is used as the token instead; a failed
                    // download leaves no token.
                    ClientTokenResult =
                   Newtonsoft.Json.JsonConvert.DeserializeObject<GetClientTokenResult>(await tokenTask);

                    paymentClientToken = ClientTokenResult.Message;
                }
                catch (Exception)
                {
                    paymentClientToken = tokenTask.Status == TaskStatus.RanToCompletion ? tokenTask.Result : null;
                }

                await GetPaymentConfig();
            }
        }

        private async Task GetPaymentConfig()
        {
           // The token may be null here when the download failed; CanPay is checked afterwards.
           await _payService.InitializeAsync(paymentClientToken);
        }

        private async void GoToPayment(object sender,EventArgs e)
        {
            // The button is disabled so repeated taps cannot start parallel payments. It is
            // enabled again at the end on every branch that completes without throwing.
            PaymentBtnLayout.IsEnabled = false;
            loaderLayout.IsVisible = true;

            // Online payment needs a positive payment id for the parking; null or zero leads to
            // the alert in the else branch.
            Model.IdParkingBraintree =  await services.GetParkingIdBraintree(App.apiUrl,Model.Subscription.IdParking);

            if(Model.IdParkingBraintree != null && Model.IdParkingBraintree > 0)
            {
                await StartPaymentProcess();
                if (_payService.CanPay)
                {
                    try
                    {
                        // The handlers are attached on every attempt, and both are detached when
                        // either fires or the drop-in fails to show.
                        _payService.OnDropUISuccessful += OnDropUISuccessful;
                        _payService.OnDropUIError += OnDropUIError;

                        // The total is fetched from the server to show the drop-in. The success
                        // handler fetches it again rather than reusing this value. The loader
                        // stays visible until a handler hides it or the page is left.
                        await _payService.ShowDropUI(await services.GetPaymentTotalPrice(App.apiUrl, Model.Subscription.Id), 1234);                       
                    }
                    catch (Exception)
                    {
                        _payService.OnDropUISuccessful -= OnDropUISuccessful;
                        _payService.OnDropUIError -= OnDropUIError;
                        loaderLayout.IsVisible = false;
                        await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                    }
                }
                else
                {
                    // The alert is queued on the main thread.
                    Device.BeginInvokeOnMainThread(async () => {
                        loaderLayout.IsVisible = false;
                        await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                    });
                }
            }else
            {
                loaderLayout.IsVisible = false;
                await DisplayAlert("", "Non è possibile effettuare il pagamento online per questa sosta!", "OK");
            }


            PaymentBtnLayout.IsEnabled = true;
        }

        private async void OnTokenizationSuccessful(object sender, string nonce)
        {
            // Detaches itself, so each subscription of this handler runs at most once.
            _payService.OnTokenizationSuccessful -= OnTokenizationSuccessful;
            PaymentWithNonceOptions.Nonce = nonce;
            PaymentWithNonceOptions.Amount = await services.GetPaymentTotalPrice(App.apiUrl,Model.Subscription.Id);

            // A total of zero or less is treated as a failure and nothing is charged.
            if (PaymentWithNonceOptions.Amount > 0)
            {
                var response = await services.BraintreeCheckout(PaymentWithNonceOptions,Model);
                if (response.Status)
                {
                    // The payment is recorded only after checkout reports success. SuccessPage is
                    // pushed and this page is then removed, so going back from SuccessPage does
                    // not return here.
                    await services.SetSubscriptionPayment(App.apiUrl, Model.Subscription.Id, PaymentWithNonceOptions.Amount);
                    await Navigation.PushAsync(new SuccessPage(Model.User));
                    Navigation.RemovePage(this);
                }
                else
                {
                    await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                }
            }
            else
            {
                await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
            }
        }

        private async void OnTokenizationError(object sender, string e)
        {
            _payService.OnTokenizationError -= OnTokenizationError;
             // Hides an Acr.UserDialogs loading dialog and alerts through the application's main
             // page rather than this page.
             Acr.UserDialogs.UserDialogs.Instance.HideLoading();
             await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");      
        }

        private async void OnDropUISuccessful(object sender, DropUIResult e)
        {
            try
            {
                // Both handlers are detached first, because GoToPayment attaches them again on
                // each attempt and a later attempt would otherwise run this twice.
                _payService.OnDropUISuccessful -= OnDropUISuccessful;
                _payService.OnDropUIError -= OnDropUIError;
                PaymentWithNonceOptions.Nonce = e.Nonce;
                PaymentWithNonceOptions.Amount = await services.GetPaymentTotalPrice(App.apiUrl, Model.Subscription.Id);

                if (PaymentWithNonceOptions.Amount > 0)
                {
                    var response = await services.BraintreeCheckout(PaymentWithNonceOptions, Model);
                    if (response.Status)
                    {
                        await services.SetSubscriptionPayment(App.apiUrl, Model.Subscription.Id, PaymentWithNonceOptions.Amount);
                        await Navigation.PushAsync(new SuccessPage(Model.User));
                        Navigation.RemovePage(this);
                    }
                    else
                    {
                        await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                        loaderLayout.IsVisible = false;
                    }
                }
                else
                {
                    await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                    loaderLayout.IsVisible = false;
                }
            }
            catch (Exception)
            {
                // Any exception during checkout or recording ends here; the loader is hidden so
                // the user can try again.
                await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Riprova");
                loaderLayout.IsVisible = false;
            }
        }

        private async void OnDropUIError(object sender, string e)
        {
            try
            {
                // Detaching is wrapped in an empty catch, so a failure there still reaches the
                // alert below.
                _payService.OnDropUISuccessful -= OnDropUISuccessful;
                _payService.OnDropUIError -= OnDropUIError;
            }
            catch (Exception)
            {
            }
            loaderLayout.IsVisible = false;
            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
        }

        private async void SaveCars_Clicked(object sender, System.EventArgs e)
        {
            try
            {
                // Sends the whole queue, with plates to add and plates flagged isDeleted to
                // remove.
                var apiResponse = await services.AddCarToSubscription(App.apiUrl, Model.Cars, Model.Subscription.Id,Model.Subscription.IdParking);
                
                if(apiResponse != null && apiResponse.Status)
                {
                    // An empty Message means full success. A non-empty one is shown as a warning,
                    // but the server's car list is still applied in both cases.
                    if(apiResponse.Message == "")
                    {
                        Model.Subscription.SubscriptionCars = new System.Collections.ObjectModel.ObservableCollection<EP24C_Cars>(apiResponse.Cars);
                        await DisplayAlert("SUCCESSO", "Targhe aggiornate con successo", "OK");
                    }
                    else
                    {
                        await DisplayAlert("ATTENZIONE!", apiResponse.Message, "OK");
                        Model.Subscription.SubscriptionCars = new System.Collections.ObjectModel.ObservableCollection<EP24C_Cars>(apiResponse.Cars);
                    }
                    // The queue is cleared only after a response with Status true. On failure it
                    // is kept so the same changes can be saved again.
                    Model.Cars = new List<EP24C_Cars>();
                    SetCarActiveLayout();
                }
                else
                {
                    await DisplayAlert("ERRORE", "Non è stato possibile aggiornare le targhe selezionate", "OK");
                }

            }
            catch (Exception)
            {
                await DisplayAlert("ERRORE", "Non è stato possibile aggiornare le targhe selezionate", "OK");
            }
        }

        /// <summary>
        /// This runs when the picker closes, not on each selection change.
        /// </summary>
        void UserCars_Unfocused(object sender, FocusEventArgs e)
        {
            var picker = (Picker)sender;

            if (picker.SelectedIndex >= 0)
            {
                // Blocks the pick when the subscription already holds CarLimit plates, or when
                // three or more additions are queued, whatever CarLimit is. The message always
                // quotes CarLimit. Example: CarLimit 2 with two plates shown gives the alert. The
                // early return skips clearing the selection.
                if(Model.Subscription.SubscriptionCars?.Count >= Model.CarLimit || Model.Cars.Where(x => !x.isDeleted).ToList().Count >= 3)
                {
                    DisplayAlert("Attenzione!", "Raggiunto limite massimo di " + Model.CarLimit.ToString() + " auto associate all'abbonamento", "OK");
                    return;
                }
                else
                {
                    var car = (EP24C_Cars)picker.SelectedItem;
                    // The flag is reset because a car removed earlier went back to UserCars still
                    // marked isDeleted.
                    car.isDeleted = false;
                    if (Model.Subscription.SubscriptionCars.Where(x => x.Plate == car.Plate).FirstOrDefault() == null)
                    {
                        Model.Subscription.SubscriptionCars.Add(car);
                        Model.Subscription.UserCars.Remove(car);

                        // If no queued entry has this plate, an add is queued. If one does, that
                        // entry is a queued removal of this plate, so it is removed by index and
                        // the removal is cancelled.
                        if (Model.Cars.Where(x => x.Plate == car.Plate).FirstOrDefault() == null)
                        {
                            Model.Cars.Add(car);
                        }
                        else
                        {
                            int index = Model.Cars.FindIndex(x => x.Plate == car.Plate);
                            Model.Cars.RemoveAt(index);
                        }
                    }
                    else
                    {
                        // A plate already on the subscription is refused and nothing changes.
                        DisplayAlert("Attenzione!", "Targa già esistente!", "OK");
                    }

                }
                SetCarActiveLayout();
                // Clearing the selection lets the same car be picked again and keeps the next
                // unfocus from adding it a second time.
                picker.SelectedItem = null;
            }
           
        }
    }
}
