/*
 * Shows which of the logged-in user's cars are attached to a selected disability request and which
 * are still available to add. Each time the page appears, it rebuilds both lists from the user's
 * cars fetched through the API service, matched against the request's car ids. Tapping a plate
 * sends that car to the service. On success, the request's car list is replaced from the response
 * and the lists are rebuilt, so the bound view model is the state shared by loading and updating.
 */
using VelroVio.Models;
using VelroVio.Services;
using VelroVio.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddCarDisability : ContentPage
    {
        /// <summary>
        /// The page owns its own view model; only the selected request is copied from the model
        /// passed in, so the caller's other values are not carried over.
        /// </summary>
        private readonly DisabilityViewModel Model = new DisabilityViewModel();
        private readonly ApiServices services = new ApiServices();

        public AddCarDisability(DisabilityViewModel model)
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            Model.DisabilityRequestSelected = model.DisabilityRequestSelected;
            BindingContext = Model;
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // This runs on every appearance, so returning to the page reloads both lists.
            await InitializeDisabilityCarPanel();
        }
        private void BackButton_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PopAsync();
        }
        //Gestisce il caricamento della pagina
        private async Task InitializeDisabilityCarPanel()
        {
            // Fresh collections on each call keep repeated loads from piling up duplicate rows.
            Model.ActiveCarList = new System.Collections.ObjectModel.ObservableCollection<EP24C_Cars>();
            Model.AvailableCarList = new System.Collections.ObjectModel.ObservableCollection<EP24C_Cars>();
            UserSlaveAPI user = (UserSlaveAPI)App.Current.Properties["User"];
            if (user == null || user.Id <= 0)
            {
                DisplayAlertSync("Attenzione", "Effettuare prima il Login");
                return;
            }
            List<EP24C_Cars> carlist = await services.GetUserCars(App.apiUrl, user.Id);
            if (carlist == null || !carlist.Any())
            {
                DisplayAlertSync("Attenzione", "Non sono state trovate targhe corrispondenti");
                return;
            }
            //Create Active panel
            List<EP24C_Cars> activelist = (from a in Model.DisabilityRequestSelected.ListCars
                                           join b in carlist on a.Idcar equals b.Id
                                           select b).ToList();
            // The join keeps the user's own car objects whose Id appears in the request's
            // ListCars, and Except then leaves the rest. For example, request ids 3 and 7 with
            // user cars 3, 5 and 7 give active 3 and 7, and available 5. Only the active cars get
            // isDeleted set to true.
            activelist.ForEach(mp =>
            {
                mp.isDeleted = true;
                Model.ActiveCarList.Add(mp);
            });
            //Create Available panel
            carlist.Except(activelist).ForEach(mp => { Model.AvailableCarList.Add(mp); });

            //Abilita il panel di aggiunta plates
            if (activelist.Count < Model.MaxPlatesPerRequest)
            {
                // The available list is shown only while fewer cars than MaxPlatesPerRequest are
                // attached; with a limit of 2 and 2 active cars it is hidden.
                AvailableCarList.IsEnabled = true;
                AvailableCarList.IsVisible = true;
            }
            else
                AvailableCarList.IsVisible = false;
        }
        //Aggiungi targa a richiesta
        private async void UpdatePlate_Clicked(object sender, System.EventArgs e)
        {
            // The tapped row's car comes from the button's CommandParameter.
            EP24C_Cars car = (EP24C_Cars)((ImageButton)sender).CommandParameter;
            if (car == null)
            {
                DisplayAlertSync("Errore", "La targa non è stata trovata");
                return;
            }
            long requestId = Model.DisabilityRequestSelected.UsersDisability.Id;
            // Only the tapped car is sent, together with the request id.
            APICarResponse resultCar = await services.UpdateCarDisability(requestId, new List<EP24C_Cars>() { car });
            if (resultCar == null)
            {
                DisplayAlertSync("Errore", "Non è stato possibile elaborare la richiesta");
                return;
            }
            else if (!resultCar.Status || !string.IsNullOrEmpty(resultCar.Message))
            {
                // Any non-empty message is treated as a failure even when Status is true; a null
                // message falls back to the generic text.
                DisplayAlertSync("Attenzione", resultCar.Message ?? "Non è stato possibile elaborare la modifica");
                return;
            }
            else if (resultCar.Status && string.IsNullOrEmpty(resultCar.Message))
            {
                DisplayAlertSync("Successo", "Operazione terminata con successo");
                // The request's car list is replaced entirely by the cars in the response, dated
                // now. The reload below then rebuilds both lists against it.
                Model.DisabilityRequestSelected.ListCars = (from c in resultCar.Cars
                                                            select new UsersDisabilityCars
                                                            {
                                                                Idcar = c.Id,
                                                                IduserDisability = Model.DisabilityRequestSelected.UsersDisability.Id,
                                                                DtInsert = System.DateTime.Now
                                                            }).ToList();
                await InitializeDisabilityCarPanel();
            }
        }
        //Funzioni di supporto
        private void DisplayAlertSync(string error = "Errore", string message = "") => DisplayAlert(error, message, "OK");
    }
}
