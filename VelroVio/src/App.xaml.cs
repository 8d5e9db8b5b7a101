using VelroVio.Views;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace VelroVio
{
    public partial class App : Application
    {
        /// <summary>
        /// Base addresses. The first three end with '/' but braintreeUrl and ep24cApiUrl do not,
        /// so appended paths differ.
        /// </summary>
        public static readonly string masterUrl = OnServer("https://www.parking.example/");
        public static readonly string apiUrl = OnServer("https://webapi.parking.example/api/");
        public static readonly string printApiUrl = OnServer("https://print.parking.example/");
        public static readonly string braintreeUrl = OnServer("https://braintree.parking.example/api");
        public static readonly string ep24cApiUrl = OnServer("https://api.citypark.example/api");

        /// <summary>
        /// With the VELROVIO_SERVER environment variable set (e.g. http://127.0.0.1:5080), a base
        /// address keeps its path on that server; unset, it stays as written.
        /// </summary>
        private static string OnServer(string url)
        {
            var server = System.Environment.GetEnvironmentVariable("VELROVIO_SERVER");
            return string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + new System.Uri(url).AbsolutePath;
        }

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
