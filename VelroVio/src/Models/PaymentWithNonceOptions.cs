namespace VelroVio.Models
{
    /// <summary>
    /// Body of Transactions/Nonce.
    /// </summary>
    public class PaymentWithNonceOptions
    {
        public string Nonce { get; set; }
        public double Amount { get; set; }
    }
}
