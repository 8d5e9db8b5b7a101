/*
 * Looks up a parking stop by licence plate and pays for it through a Braintree-backed pay service.
 * OnAppearing loads the signed-in user from application properties, and a plate search fills
 * Model.Stop. GoToPayment then fetches the parking's Braintree id, and StartPaymentProcess gets a
 * client token and resolves _payService before the drop-in UI is shown. The drop-in callbacks send
 * the nonce and the stop total to checkout, mark the stop paid, and replace this page with a
 * success page. Model, _payService and PaymentWithNonceOptions are shared by all these steps, so a
 * search must succeed before payment starts.
 */
using System;
using VelroVio.Models;
using Acr.UserDialogs;
using VelroVio.Services;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using VelroVio.ViewModels;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Plugin.Geolocator;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StopView : ContentPage
    {
        /// <summary>
        /// Binding context of the page; the payment handlers read User, Stop and IdParkingBraintree
        /// from it after the search has filled Stop.
        /// </summary>
        StopViewModel Model = new StopViewModel();
        ApiServices services = new ApiServices();
        /// <summary>
        /// Reused across payment attempts; each success handler overwrites Nonce and Amount before
        /// calling checkout.
        /// </summary>
        public PaymentWithNonceOptions PaymentWithNonceOptions = new PaymentWithNonceOptions();
        public GetClientTokenResult ClientTokenResult = new GetClientTokenResult();
        /// <summary>
        /// Token handed to the pay service, taken from the response's Message or, when the body is
        /// not the expected JSON, from the raw body.
        /// </summary>
        private string paymentClientToken = "";

        public StopView()
        {
            // The system back button is hidden; the page's own BackBtn takes its place and is
            // hidden while a payment is in progress.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            this.BindingContext = Model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            loaderLayout.IsVisible = true;

            // Model.User is set only when a "User" entry exists; otherwise it keeps its previous
            // value, and the token request then carries no customer id.
            if (Application.Current.Properties.ContainsKey("User"))
            {
                Model.User = (UserSlaveAPI)Application.Current.Properties["User"];
            }

            loaderLayout.IsVisible = false;
        }

        private void backButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PopAsync();
            }
            catch (Exception)
            {
                // Any exception raised while starting the pop shows this alert instead of leaving
                // the page.
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }

        private async void SearchPlate_Tapped(object sender, EventArgs e)
        {
            // The result panel stays hidden until a search returns a stop, so old details are not
            // shown during a new search or after one that fails.
            StopLayout.IsVisible = false;
            searchLoaderLayout.IsVisible = true;
            if (!String.IsNullOrEmpty(PlateTxt.Text))
            {
                // The plate is sent already uppercased and without spaces by PlateTxt_TextChanged;
                // a null result means no stop matched.
                Model.Stop = await services.GetStop(App.ep24cApiUrl, PlateTxt.Text);
                if (Model.Stop != null)
                {
                    StopLayout.IsVisible = true;
                }
                else
                {
                    await DisplayAlert("Attenzione", "Nessuna sosta trovata!", "OK");
                }
            }
            else
            {
                await DisplayAlert("Attenzione", "Targa obbligatoria!", "OK");
            }
            searchLoaderLayout.IsVisible = false;
        }

        private async void GoToPayment(object sender, System.EventArgs e)
        {
            try
            {
                // Needs a prior successful search; with Model.Stop null this throws, and the outer
                // catch shows the "cannot pay online" alert.
                Model.IdParkingBraintree = await services.GetParkingIdBraintree(App.apiUrl, Model.Stop.IdParking);
                // A missing, zero or negative id means the parking takes no online payment, so
                // only an alert is shown.
                if (Model.IdParkingBraintree != null && Model.IdParkingBraintree > 0)
                {
                    // ReturnToStop shows the button again after either drop-in callback.
                    BackBtn.IsVisible = false;

                    // Must run first, because it assigns _payService, which is read on the next
                    // lines.
                    await StartPaymentProcess();

                    loaderLayout.IsVisible = true;

                    if (_payService.CanPay)
                    {
                        try
                        {
                            // Handlers are attached on every tap and both are removed when either
                            // runs or the drop-in fails to show, so a second payment attempt does
                            // not fire a handler twice.
                            _payService.OnDropUISuccessful += OnDropUISuccessful;
                            _payService.OnDropUIError += OnDropUIError;
                            // The amount is the stop total; the outcome arrives through the
                            // handlers attached above, not through this call.
                            await _payService.ShowDropUI(Model.Stop.TotalPrice, 1234);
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
                        // When the service cannot pay, hiding the loader and showing the alert are
                        // posted to the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            loaderLayout.IsVisible = false;
                            await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                        });
                    }
                }
                else
                {
                    await DisplayAlert("", "Non è possibile effettuare il pagamento online per questa sosta!", "OK");
                }
            }
            catch (Exception)
            {
                await DisplayAlert("Errore", "Al momento non è possibile pagare online!", "OK");
            }
        }

        IPayService _payService;

        async Task StartPaymentProcess()
        {
            _payService = DependencyService.Get<IPayService>();

            using (var client = new HttpClient())
            {
                string paymentTokenUrl = $"{App.braintreeUrl}/Transactions/ClientToken";
                // Only a positive IdMaster adds the customer, e.g. 42 gives
                // ".../Transactions/ClientToken?customerId=42"; a null user makes the comparison
                // false, so no query is added.
                if (Model.User?.IdMaster > 0)
                {
                    paymentTokenUrl += $"?customerId={Model.User.IdMaster}";
                }
                // The request is started here and awaited below, so the page is not blocked while
                // the response arrives.
                var httpResponse = client.GetStringAsync(paymentTokenUrl);
                try
                {
                    ClientTokenResult = JsonConvert.DeserializeObject<GetClientTokenResult>(await httpResponse);
                    paymentClientToken = ClientTokenResult.Message;
                }
                catch (Exception)
                {
                    // Falls back to using the whole response body as the token when it does not
                    // deserialize into GetClientTokenResult.
                    paymentClientToken = await httpResponse;
                }

                // The service is initialized with the token here only on iOS.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await _payService.InitializeAsync(paymentClientToken);
                }

            }
        }

        /// <summary>
        /// Follows the same checkout path as OnDropUISuccessful but detaches only its own handler
        /// and hides the UserDialogs loading indicator.
        /// </summary>
        private async void OnTokenizationSuccessful(object sender, string nonce)
        {
            try
            {
                _payService.OnTokenizationSuccessful -= OnTokenizationSuccessful;
                UserDialogs.Instance.HideLoading();

                PaymentWithNonceOptions.Nonce = nonce;
                PaymentWithNonceOptions.Amount = Model.Stop.TotalPrice;

                // An amount of zero or less never reaches checkout.
                if (PaymentWithNonceOptions.Amount > 0)
                {
                    // Checkout runs first, and the stop is marked paid only when it reports
                    // success; the success page then replaces this one in the navigation stack.
                    if ((await services.BraintreeCheckoutStop(PaymentWithNonceOptions, Model)).Status == true)
                    {
                        await services.SetStopPayment(App.ep24cApiUrl, Model.Stop.Id, PaymentWithNonceOptions.Amount);
                        await Navigation.PushAsync(new SuccessStopPage());
                        Navigation.RemovePage(this);
                    }
                    else
                    {
                        await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                        return;
                    }
                }
                else
                {
                    await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
                    return;
                }
            }
            catch (Exception)
            {
                await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Riprova");
            }
        }

        private async void OnTokenizationError(object sender, string e)
        {
            // Detaches itself before hiding the loading indicator and alerting on the
            // application's main page.
            _payService.OnTokenizationError -= OnTokenizationError;

            UserDialogs.Instance.HideLoading();
            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
        }

        private async void OnDropUISuccessful(object sender, DropUIResult e)
        {
            try
            {
                // Detached first so a repeated callback cannot run checkout twice for the same
                // nonce, nor a later error reach this attempt.
                _payService.OnDropUISuccessful -= OnDropUISuccessful;
                _payService.OnDropUIError -= OnDropUIError;

                PaymentWithNonceOptions.Nonce = e.Nonce;
                PaymentWithNonceOptions.Amount = Model.Stop.TotalPrice;

                // A zero or negative total is rejected before any call to the payment backend.
                if (PaymentWithNonceOptions.Amount > 0)
                {
                    if ((await services.BraintreeCheckoutStop(PaymentWithNonceOptions, Model)).Status == true)
                    {
                        // The stop is marked paid for the same amount that was charged.
                        await services.SetStopPayment(App.ep24cApiUrl, Model.Stop.Id, PaymentWithNonceOptions.Amount);


                        await Navigation.PushAsync(new SuccessStopPage());
                        // Removing this page leaves the success page in its place, so going back
                        // from it does not return to the paid stop.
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
            catch (Exception)
            {
                await DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Riprova");
            }

            // Runs after every outcome, including after the success page has been pushed, to hide
            // the loader and restore the back button.
            loaderLayout.IsVisible = false;
            ReturnToStop(sender, EventArgs.Empty);
        }

        private async void OnDropUIError(object sender, string e)
        {
            // Both handlers are removed, and any exception from detaching them is swallowed so the
            // cleanup and alert still run.
            try
            {
                _payService.OnDropUISuccessful -= OnDropUISuccessful;
                _payService.OnDropUIError -= OnDropUIError;
            }
            catch (Exception)
            {
            }

            loaderLayout.IsVisible = false;
            ReturnToStop(sender, EventArgs.Empty);
            await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("ERRORE", "Pagamento non andato a buon fine", "Ok");
        }

        void ReturnToStop(System.Object sender, System.EventArgs e)
        {
            // Restores the button that GoToPayment hid at the start of the payment.
            BackBtn.IsVisible = true;
        }

        private void PlateTxt_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Example: "ab 12c" becomes "AB12C". The change this assignment raises produces the
            // same string, so the handler does not keep rewriting the text.
            if (!string.IsNullOrEmpty(PlateTxt.Text))
            {
                PlateTxt.Text = PlateTxt.Text.ToUpper().Replace(" ", "");
            }
        }
    }
}
