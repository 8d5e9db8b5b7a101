using System.Collections.Generic;
using VelroVio.Helpers;
using VelroVio.Render;
using Plugin.Geolocator;
using Plugin.Permissions;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace VelroVio.Views {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingsPage : ContentPage {

        public BookingsPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Location permission is requested before the map and the geolocator use the position;
            // when it is already granted, the prompt is skipped. Without it the map is not moved.
            var status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
            if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                status = await Utils.CheckPermissions(new LocationPermission()); //chiedo se i permessi non sono stati accettati
            }
            var parkingMapList =await services.GetParkingsMap(App.apiUrl);   //mi connetto al webservice
            // The list is replaced and the pins are cleared on every appearance, so returning to
            // the page redraws the lots without duplicating them.
            customMap.CustomPins = new List<CustomPin>();
            customMap.Pins.Clear();

            foreach (var item in parkingMapList)
            {
                // The same object goes into both CustomPins and Pins, so the renderer can match a
                // map pin to its directions link.
                var pin = new CustomPin { Type = PinType.Place, Position = new Xamarin.Forms.Maps.Position(item.Latitude, item.Longitude), Label = item.Name, Address = item.Address,Url="http://maps.google.com/maps?daddr="+item.Address+" - "+item.City +"&directionsmode=transit"};
                customMap.CustomPins.Add(pin);
                customMap.Pins.Add(pin);
            }//metto i parcheggi sulla mappa
            if (status != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                return;
            var locator = CrossGeolocator.Current; //mi muovo sulla mappa ed alzo lo zoom 
            // This waits for a position fix, so the map is recentred only after the pins are
            // placed.
            var position = await locator.GetPositionAsync();
            // The view is centred on the user with a radius of one mile.
            customMap.MoveToRegion(MapSpan.FromCenterAndRadius(new Xamarin.Forms.Maps.Position(position.Latitude, position.Longitude), Distance.FromMiles(1)));

        }

        VelroVio.Services.ApiServices services = new VelroVio.Services.ApiServices();
        private void accediButton_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new SigninPage()); //navigo alla pagina di login
        }

        private void registratiButton_Clicked(object sender, System.EventArgs e)
        {
            Navigation.PushAsync(new SignupPage()); //navigo alla pagina di registrazione
        }

        private async void SearchBar_Focused(object sender, FocusEventArgs e)
        {
            SearchParkingBar.BackgroundColor = Color.FromHex("#d86c65");
            SearchParkingBar.Placeholder = "Ricerca destinazione";
        }

        private async void SearchBar_Unfocused(object sender, FocusEventArgs e)
        {
            SearchParkingBar.BackgroundColor = Color.FromHex("#5087c6");
            SearchParkingBar.Placeholder = "Ricerca parcheggio | clicca qui";
        }
    }
}
