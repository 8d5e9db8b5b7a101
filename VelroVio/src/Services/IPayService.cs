using System;
using System.Threading.Tasks;
using VelroVio.Models;

namespace VelroVio.Services
{
    /// <summary>
    /// The platform's payment drop-in, given through DependencyService. InitializeAsync takes the
    /// client token; ShowDropUI shows the drop-in for an amount and hands the nonce of the chosen
    /// payment method back through OnDropUISuccessful, or an error through OnDropUIError.
    /// </summary>
    public interface IPayService
    {
        event EventHandler<DropUIResult> OnDropUISuccessful;
        event EventHandler<string> OnDropUIError;
        event EventHandler<string> OnTokenizationSuccessful;
        event EventHandler<string> OnTokenizationError;

        bool CanPay { get; }

        Task InitializeAsync(string clientToken);

        Task<DropUIResult> ShowDropUI(double totalPrice, int requestCode = 1234);
    }
}
