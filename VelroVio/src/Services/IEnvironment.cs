namespace VelroVio.Services
{
    /// <summary>
    /// The platform's application services, given through DependencyService.
    /// </summary>
    public interface IEnvironment
    {
        /// <summary>Shows the app anew from its first page.</summary>
        void RestartApplication();

        /// <summary>Drops the payment clients and tokens held for the signed-out user.</summary>
        void ClearBraintreeClients();
    }
}
