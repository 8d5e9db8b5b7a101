namespace VelroVio.Models
{
    /// <summary>
    /// A new card as typed: Number masked with spaces, ExpirationDate as MM/YY.
    /// </summary>
    public class CreditCardAPI
    {
        public string CustomerId { get; set; }
        public string Number { get; set; }
        public string ExpirationDate { get; set; }
        public string CVV { get; set; }
    }
}
