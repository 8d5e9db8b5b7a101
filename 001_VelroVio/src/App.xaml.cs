using VelroVio.Views;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace VelroVio
{
    public partial class App : Application
    {
        /// <summary>
        /// Base addresses. The first three end with '/' but braintreeUrl and galrerexApiUrl do not,
        /// so appended paths differ.
        /// </summary>
        public static readonly string masterUrl = "https://www.parking.example/";
        public static readonly string apiUrl = "https://webapi.parking.example/api/";
        public static readonly string printApiUrl = "https://print.parking.example/";
        public static readonly string braintreeUrl = "https://braintree.parking.example/api";
        public static readonly string galrerexApiUrl = "https://api.citypark.example/api";

        public App()
        {
            // Registered before any Syncfusion control is created, which is why this precedes
            // InitializeComponent and MainPage.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SECOND_SYNCFUSION_LICENSE_KEY");
            InitializeComponent();
            // The NavigationPage wrapper allows push navigation and shows the bar styled in
            // App.xaml.
            MainPage = new NavigationPage(new MainPage());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
