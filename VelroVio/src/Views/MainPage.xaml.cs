/*
 * Drives the home screen. The constructor checks that the API answers and, if so, loads car parks
 * into the view model and onto the map as pins. OnAppearing then signs in again with stored
 * credentials, switches to the signed-in layout, warns about disability documents nearing their
 * deadline, asks for location permission and centres the map on the device. The view model keeps
 * full static copies of the car parks and of their distinct cities, which the two search boxes
 * filter into the bound lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using VelroVio.Helpers;
using VelroVio.Models;
using VelroVio.Render;
using VelroVio.Services;
using VelroVio.ViewModels;
using Plugin.Permissions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;
using GeolocationRequest = Xamarin.Essentials.GeolocationRequest;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;
using LocationPermission = Plugin.Permissions.LocationPermission;

namespace VelroVio.Views
{
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Shared API client used by the constructor, OnAppearing and CheckDisabilitiesDeadlines.
        /// </summary>
        private readonly ApiServices services = new ApiServices();
        /// <summary>
        /// Holds the full and filtered lists and the last tapped car park; it becomes the
        /// BindingContext only on the successful path of OnAppearing.
        /// </summary>
        private readonly MainPageViewModel Model = new MainPageViewModel();
        /// <summary>
        /// Set by the constructor and read by OnAppearing; false when the check fails or any
        /// loading step throws, which sends OnAppearing to the server-error branch.
        /// </summary>
        private bool isOk;

        public MainPage()
        {
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            try
            {
                //Controlla se l'Api risponda, se risponde ritorna true alla variabile IsOk
                var isOkTask = Task.Run(async () => await services.CheckConnection(App.apiUrl));
                // Blocks the constructor until the check completes, so isOk is settled before
                // OnAppearing reads it.
                isOkTask.Wait();
                isOk = isOkTask.Result;

                // With no server, no car parks or pins are loaded and OnAppearing shows the
                // connection alert.
                if (!isOk)
                    return;

                customMap.CustomPins = new List<CustomPin>();

                //Esegui la chiamata per ottenere la lista dei parcheggi
                var parkingTask = Task.Run(async () => await services.GetParkingsMap(App.apiUrl));
                // Result blocks until the car park list arrives; a null list leaves the map and
                // lists empty.
                var parkinglist = parkingTask.Result;
                if (parkinglist != null)
                {
                    Model.ParkingsStaticList =
                        new ObservableCollection<ParkingMapExtendedAPI>(parkinglist);
                    // At first the filtered list is the same instance as the static one; searching
                    // replaces it with a new collection and leaves the static copy complete.
                    Model.ParkingsList = Model.ParkingsStaticList;
                    // One entry per distinct city, so three car parks spread over two cities give
                    // two suggestions.
                    Model.PoiStaticList = Model.ParkingsList.Select(x => x.City).Distinct().ToList();
                    Model.PoiList = Model.PoiStaticList;

                    foreach (var parking in parkinglist)
                    {
                        // Each pin goes into both CustomPins and Pins. Its Url joins address, " -
                        // " and city into a directions link without encoding them.
                        var pin = new CustomPin
                        {
                            Type = PinType.Place,
                            Position = new Position(parking.Latitude, parking.Longitude),
                            Label = parking.Name,
                            Address = parking.Address,
                            Name = parking.Name,
                            Url = "http://maps.google.com/maps?daddr=" + parking.Address + " - " + parking.City +
                                  "&directionsmode=transit"
                        };

                        customMap.CustomPins.Add(pin);
                        customMap.Pins.Add(pin);
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception while loading counts as an unreachable server for OnAppearing.
                isOk = false;
            }
        }

        /// <summary>
        /// Returns null when geolocation is unsupported, disabled, refused or fails in any other
        /// way, so callers must check before using the result.
        /// </summary>
        private async Task<Location> GetCurrentLocation()
        {
            Location location = null;
            try
            {
                // Medium accuracy with a three-second timeout bounds how long the page waits for a
                // fix.
                var request = new GeolocationRequest(GeolocationAccuracy.Medium,
                    TimeSpan.FromSeconds(3));

                var cts = new CancellationTokenSource();
                location = await Geolocation.GetLocationAsync(request, cts.Token);
            }
            catch (FeatureNotSupportedException fnsEx)
            {
            }
            catch (FeatureNotEnabledException fneEx)
            {
            }
            catch (PermissionException pEx)
            {
            }
            catch (Exception ex)
            {
            }

            return location;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                // The loader covers the whole load and is hidden again in finally on every path.
                loaderLayout.IsVisible = true;
                if (isOk)
                {
                    // Auto-login runs only when both stored email and password are non-empty;
                    // logout clears them.
                    if (Settings.lastEmail != "" && Settings.lastPassword != "")
                    {
                        var user = new UserOptions
                        {
                            Email = Settings.lastEmail,
                            Password = Settings.lastPassword
                        };

                        var loginMaster = await services.Login(App.masterUrl, user);
                        if (loginMaster != null)
                        {
                            // A null reply shows the retry alert below, while a reply with Status
                            // false is passed over silently.
                            if (loginMaster.Status)
                            {
                                // On success Message carries the user id as text, for example "42"
                                // becomes 42.
                                Model.IdUser = Convert.ToInt32(loginMaster.Message);
                                var userApi = await services.GetUser(App.apiUrl, Model.IdUser.Value);
                                // The stored user is what the check just below reads, and logout
                                // removes it.
                                Application.Current.Properties["User"] = userApi;
                                await Application.Current.SavePropertiesAsync();
                            }
                        }
                        else
                        {
                            await DisplayAlert("Attenzione!", "Al momento non è possibile effettuare la login",
                                "RIPROVA");
                        }
                    }

                    if (Application.Current.Properties.ContainsKey("User"))
                    {
                        // The stored object must be a UserSlaveAPI. If the cast fails, the outer
                        // catch shows the Home loading error.
                        var user = (UserSlaveAPI) Application.Current.Properties["User"];
                        SearchParkingAutoComplete.IsVisible = false;
                        StartLayout.IsVisible = false;
                        LoggedInLayout.IsVisible = true;
                        SearchParkingBar.IsVisible = true;
                        ProfileBtn.IsVisible = true;
                        LogoutBtn.IsVisible = true;
                        await CheckDisabilitiesDeadlines(user);
                    }

                    var status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                    // The user is prompted only when the status is neither granted nor denied. A
                    // denied status is not asked again, and GetCurrentLocation then returns null.
                    if (status != PermissionStatus.Granted && status != PermissionStatus.Denied)
                    {
                        // The loader is hidden before the permission prompt appears.
                        loaderLayout.IsVisible = false;
                        status = await Utils.CheckPermissions(new LocationPermission());
                    }

                    var location = await GetCurrentLocation();
                    if (location != null)
                        customMap.MoveToRegion(MapSpan.FromCenterAndRadius(
                            new Position(location.Latitude, location.Longitude),
                            Distance.FromMiles(1)));

                    // Binding happens only here, so the failure path leaves the lists unbound.
                    BindingContext = Model;
                }
                else
                {
                    // The failure path stops the layout from taking input; only the alert can be
                    // used.
                    GlobalLayout.InputTransparent = true;
                    await DisplayAlert("Attenzione!",
                        "Non è stato possibile collegarsi al server, si prega di contattare il fornitore",
                        "OK");
                }
            }
            catch (Exception e)
            {
                // Any error in the sequence above ends here, with a single generic alert.
                await DisplayAlert("Attenzione!", "Errore caricamento Home! Riavviare l'app", "OK");
            }
            finally
            {
                loaderLayout.IsVisible = false;
            }
        }

        /// <summary>
        /// Counts the user's active documents (Status 1) whose deadline falls from today to 30 days
        /// ahead, looked up by the master id.
        /// </summary>
        private async Task CheckDisabilitiesDeadlines(UserSlaveAPI user)
        {
            var usersDisabilities = await services.GetUserDisability(App.apiUrl, user.IdMaster);

            if (usersDisabilities != null)
            {
                // Dates are compared without time. A deadline 30 days away counts, one 31 days
                // away does not, and past deadlines fail the first test.
                var disabilitiesCount =
                    usersDisabilities.Count(x => x.UsersDisability.DtDeadline.Date >= DateTime.Today &&
                                                 (x.UsersDisability.DtDeadline.Date - DateTime.Today).Days <= 30 &&
                                                 x.UsersDisability.Status == 1);
                if (disabilitiesCount > 0)
                {
                    // The singular message covers a count of one; two or more switch to the plural
                    // text with the number.
                    var message = "É stato trovato 1 documento di disabilità prossimo alla scadenza.";
                    if (disabilitiesCount > 1)
                        message = $"Sono stati trovati {disabilitiesCount} documenti di disabilità prossimi alla scadenza.";
                    
                    DisplayAlert("Attenzione", message, "OK");
                }
                
            }
        }

        /// <summary>
        /// Opens the sign-in page on top of this one.
        /// </summary>
        private void accediButton_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new SigninPage());
        }

        /// <summary>
        /// Opens the sign-up page on top of this one.
        /// </summary>
        private void registratiButton_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new SignupPage());
        }

        private void SearchBar_Focused(object sender, FocusEventArgs e)
        {
            // The focus and unfocus handlers form a pair: the second restores the colour and
            // placeholder the first replaced.
            SearchParkingBar.BackgroundColor = Color.FromHex("#d86c65");
            SearchParkingBar.Placeholder = "Ricerca destinazione";
        }        
        
        private void SearchBar_Unfocused(object sender, FocusEventArgs e)
        {
            SearchParkingBar.BackgroundColor = Color.FromHex("#5087c6");
            SearchParkingBar.Placeholder = "Ricerca parcheggio | clicca qui";
        }
        
        private void SearchParking_Focused(object sender, FocusEventArgs e)
        {
            SearchParkingAutoComplete.BackgroundColor = Color.FromHex("#d86c65");
            SearchParkingAutoComplete.Placeholder = "Ricerca destinazione";
            // City suggestions are visible only while the autocomplete box has focus.
            PoiListView.IsVisible = true;
        }        
        
        private void SearchParking_Unfocused(object sender, FocusEventArgs e)
        {
            SearchParkingAutoComplete.BackgroundColor = Color.FromHex("#5087c6");
            SearchParkingAutoComplete.Placeholder = "Ricerca parcheggio | clicca qui";
            PoiListView.IsVisible = false;
        }
        
        private void ProfileBtn_Clicked(object sender, EventArgs e)
        {
            Navigation.PushAsync(new ProfilePage());
        }
        
        private async void LogoutBtn_Clicked(object sender, EventArgs e)
        {
            // Nothing is cleared unless the user confirms.
            var answer = await DisplayAlert("Uscire dall' account corrente?", "Sei sicuro di voler eseguire il Log Out?", "Si", "No");
            if (!answer)
                return;
            // Clearing the credentials stops the next OnAppearing from signing in again
            // automatically.
            Settings.lastEmail = "";
            Settings.lastPassword = "";
            Application.Current.Properties.Remove("User");
            if (Device.RuntimePlatform == "Android")
            {
                // Android alone clears the Braintree clients, through the platform service.
                DependencyService.Get<IEnvironment>().ClearBraintreeClients();
            }
            
            // A fresh MainPage replaces the whole stack to rebuild the logged-out layout, so back
            // cannot return to a signed-in page. Its constructor checks the server and loads car
            // parks again.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        private void ParkingList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var parking = e.Item as ParkingMapExtendedAPI;
            // The tapped item is cast with as, so a different item type reaches HideOrShowItem as
            // null.
            HideOrShowItem(parking);
        }
        
        private void HideOrShowItem(ParkingMapExtendedAPI parking)
        {
            // Tapping the same item toggles it. Tapping another collapses the previous one and
            // expands the new one, so at most one stays open.
            if (Model.OldParkingSelected == parking)
            {
                parking.isVisible = !parking.isVisible;
                updateParkingsView(parking);
            }
            else
            {
                if (Model.OldParkingSelected != null)
                {
                    Model.OldParkingSelected.isVisible = false;
                    updateParkingsView(Model.OldParkingSelected);
                }

                parking.isVisible = true;
                updateParkingsView(parking);
                Model.OldParkingSelected = parking;
            }
        }

        private void updateParkingsView(ParkingMapExtendedAPI parking)
        {
            try
            {
                // Removing and reinserting at the same index makes the ObservableCollection raise
                // change events, so the list redraws the item with its new isVisible. If the item
                // is missing, IndexOf gives -1, Insert throws and the catch absorbs it.
                var index = Model.ParkingsList.IndexOf(parking);
                Model.ParkingsList.Remove(parking);
                Model.ParkingsList.Insert(index, parking);
            }
            catch (Exception e)
            {
                
            }
        }

        private void GoToParking(object sender, EventArgs e)
        {
            // The car park comes from the CommandParameter of the first gesture recognizer on the
            // tapped image.
            var parking = (ParkingMapExtendedAPI) ((TapGestureRecognizer) ((Image) sender).GestureRecognizers[0])
                .CommandParameter;
            // Invariant-culture conversion keeps the coordinates independent of the device's
            // number format.
            var lat = Convert.ToDouble(parking.Latitude, CultureInfo.InvariantCulture);
            var lon = Convert.ToDouble(parking.Longitude, CultureInfo.InvariantCulture);

            var location = new Location(lat, lon);
            var options = new MapLaunchOptions
            {
                Name = parking.Address,
                NavigationMode = NavigationMode.Default
            };

            // Opens the platform maps app at the car park, labelled with its address; the call is
            // not awaited.
            Xamarin.Essentials.Map.OpenAsync(location, options);
        }

        private void SearchParkingBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            var searchBar = (SearchBar) sender;
            // Each keystroke replaces the bound list with a freshly filtered copy of the static
            // list.
            Model.ParkingsList = GetSearchResults(searchBar.Text);
        }

        ObservableCollection<ParkingMapExtendedAPI> GetSearchResults(string queryString)
        {
            // Matching is case-insensitive substring search on the name: "cen" matches "Centro",
            // and a null or empty query keeps every car park.
            var normalizedQuery = queryString?.ToLower() ?? "";
            return new ObservableCollection<ParkingMapExtendedAPI>(
                Model.ParkingsStaticList.Where(f =>
                    f.Name.ToLowerInvariant().Contains(normalizedQuery)).ToList());
        }
        
        private void SearchParkingAutoComplete_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Filters the city suggestions with the same substring rule as the car park search.
            Model.PoiList = GetSearchPoiResults(e.NewTextValue.ToString());
        }
        
        List<string> GetSearchPoiResults(string queryString)
        {
            var normalizedQuery = queryString?.ToLower() ?? "";
            return new List<string>(
                Model.PoiStaticList.Where(f =>
                    f.ToLowerInvariant().Contains(normalizedQuery)).ToList());
        }

        private void PoiList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            PoiListView.IsVisible = false;
            var city = e.Item as string;
            SearchParkingAutoComplete.Text = city;
            // Takes the first car park in that city from the currently filtered list and centres
            // the map on it with a one-mile radius.
            var parking = Model.ParkingsList.Where(x => x.City == city).FirstOrDefault();
            customMap.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(parking.Latitude, parking.Longitude),
                Distance.FromMiles(1)));
            // Unfocusing also fires the autocomplete unfocus handler, which resets the box's look.
            SearchParkingAutoComplete.Unfocus();
        }

        private async void PayStop_Clicked(object sender, EventArgs e)
        {
            // Opens the stop page on top of this one.
            await Navigation.PushAsync(new StopView());
        }
    }
}
