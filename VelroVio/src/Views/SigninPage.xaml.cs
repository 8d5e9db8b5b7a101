/*
 * Runs a sign-in screen. The login handler builds credentials from the entries and sends them to
 * the login service at the master URL. On success it fetches the user from the API URL, saves it
 * in application properties and may remember the credentials. It then restarts the app on Android
 * or pushes the main page elsewhere. A separate recovery flow shows a popup that dims and locks
 * the login form and sends a reset request for the typed email. Each flow has its own loader
 * overlay, shown at start and hidden on failure paths.
 */
using System;
using VelroVio.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelroVio.Services;
using VelroVio.Helpers;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SigninPage : ContentPage
    {
        /// <summary>
        /// One service instance is shared by the login and recovery handlers for the page's
        /// lifetime.
        /// </summary>
        ApiServices services = new ApiServices();
        public SigninPage()
        {
            // Removes the navigation bar's back arrow, so the page's own back button is the way
            // out.
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();

            loaderLayout.IsVisible = false;

        }

        #region Header
        void backButton_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                DisplayAlert("Errore", "C'è stato un problema nel tornare alla pagina precedente", "OK");
            }
        }
        #endregion

        #region Login
        async void accediButton_Clicked(System.Object sender, System.EventArgs e)
        {
            // The loader is hidden again only in the two failure branches; the success path leaves
            // the page instead.
            loaderLayout.IsVisible = true;

            UserOptions user = new UserOptions();
            user.Email = usernameEntry.Text;
            user.Password = passwordEntry.Text;
            user.RememberMe = rememberMe.IsChecked;

            // A null response is treated as the login being unavailable, while a response with
            // Status false means wrong credentials.
            var response = await services.Login(App.masterUrl, user);


            if (response != null)
            {
                if (response.Status == true)
                {
                    // On success the response Message carries the user id as text, so "42" becomes
                    // 42 for the user lookup.
                    var IdUser = Convert.ToInt32(response.Message);
                    UserSlaveAPI userSlave = await services.GetUser(App.apiUrl, IdUser);

                    // The user is saved and persisted under "User" before navigating, so it is
                    // already stored when Android restarts the app.
                    Application.Current.Properties["User"] = userSlave;
                    await Application.Current.SavePropertiesAsync();

                    // Credentials are written to Settings only when the checkbox is ticked;
                    // otherwise earlier saved values stay as they were.
                    if (user.RememberMe)
                    {
                        Settings.lastEmail = usernameEntry.Text;
                        Settings.lastPassword = passwordEntry.Text;
                    }

                    try
                    {
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            Xamarin.Forms.DependencyService.Get<IEnvironment>().RestartApplication();
                        }
                        else
                        {
                            await Navigation.PushAsync(new MainPage());
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    await this.DisplayAlert("Attenzione!", "Credenziali errate", "RIPROVA");
                    loaderLayout.IsVisible = false;
                }
            }
            else
            {
                await this.DisplayAlert("Attenzione!", "Al momento non è possibile effettuare la login", "RIPROVA");
                loaderLayout.IsVisible = false;
            }

        }
        #endregion

        #region Recupero Password
        void ForgotPasswordClick(System.Object sender, System.EventArgs e)
        {
            setPopupVisible(true);

            ForgotPasswordPopup.IsVisible = true;
        }
        void ExitClicked(System.Object sender, System.EventArgs e)
        {
            setPopupVisible(false);

            ForgotPasswordPopup.IsVisible = false;
        }
        async void SubmitClicked(System.Object sender, System.EventArgs e)
        {
            recoverPasswordLoaderLayout.IsVisible = true;

            // A null or empty email hides the loader without sending a request or showing a
            // message.
            if (EmailToRecover.Text != null && EmailToRecover.Text.Length > 0)
            {
                var res = await services.ForgotPassword(App.masterUrl, EmailToRecover.Text);

                if (res.Status)
                {
                    await this.DisplayAlert("Successo!", "Email di ripristino password inviata al Vs. indirizzo email", "Continua");

                    setPopupVisible(false);

                    ForgotPasswordPopup.IsVisible = false;

                    // The field is cleared so the popup starts empty when it is opened again.
                    EmailToRecover.Text = "";

                    recoverPasswordLoaderLayout.IsVisible = false;
                }
                else
                {
                    await this.DisplayAlert("Errore!", "Si è verificato un problema interno, riprovare più tardi.", "Continua");

                    recoverPasswordLoaderLayout.IsVisible = false;
                }

            }
            else
            {
                recoverPasswordLoaderLayout.IsVisible = false;
            }
        }

        /// <summary>
        /// While the popup is open, the login form ignores touches and is dimmed to 20% opacity,
        /// and the back button is hidden, so the popup's exit is the only way out; closing restores
        /// all three.
        /// </summary>
        void setPopupVisible(bool isVisible)
        {
            if(isVisible)
            {
                BackBtn.IsVisible = false;
                LoginLayout.InputTransparent = true;
                LoginLayout.Opacity = 0.2;
                GlobalLayout.BackgroundColor = Color.Transparent;

            }
            else
            {
                BackBtn.IsVisible = true;
                LoginLayout.InputTransparent = false;
                LoginLayout.Opacity = 1;
                GlobalLayout.BackgroundColor = Color.Transparent;
            }
        }
        #endregion

    }
}
