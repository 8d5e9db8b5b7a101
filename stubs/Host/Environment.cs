// Part of the host that stands in for the Android head: the application services that the app
// asks DependencyService for.
using VelroVio.Services;
using VelroVio.Views;
using Xamarin.Forms;

namespace VelroVio.Host;

sealed class HostEnvironment : IEnvironment
{
    readonly DropIn dropIn;

    public HostEnvironment(DropIn dropIn) => this.dropIn = dropIn;

    /// <summary>Shows the app anew from its first page, on the same App.</summary>
    public void RestartApplication() => Application.Current.MainPage = new NavigationPage(new MainPage());

    public void ClearBraintreeClients() => dropIn.Clear();
}
