// Part of the host that stands in for the Android head: the payment drop-in (IPayService), a
// billing service's screen. It takes the client token; when shown, the user's card is taken as
// chosen and a fresh nonce for it is handed back through OnDropUISuccessful. Whether the payment
// goes through is the gateway's answer, not the drop-in's.
using VelroVio.Models;
using VelroVio.Services;
using Xamarin.Forms;

namespace VelroVio.Host;

public sealed class DropIn : IPayService
{
    public event EventHandler<DropUIResult> OnDropUISuccessful;
    public event EventHandler<string> OnDropUIError;
    public event EventHandler<string> OnTokenizationSuccessful;
    public event EventHandler<string> OnTokenizationError;

    /// <summary>The client token given by the app, until the payment clients are cleared.</summary>
    public string ClientToken { get; private set; }

    public bool CanPay => true;

    public Task InitializeAsync(string clientToken)
    {
        ClientToken = clientToken;
        return Task.CompletedTask;
    }

    public Task<DropUIResult> ShowDropUI(double totalPrice, int requestCode = 1234)
    {
        var result = new DropUIResult { Nonce = "nonce-" + Guid.NewGuid().ToString("N") };
        Device.BeginInvokeOnMainThread(() => OnDropUISuccessful?.Invoke(this, result));
        return Task.FromResult(result);
    }

    public void Clear() => ClientToken = null;
}
