using System;

namespace VelroVio.Models
{
    /// <summary>
    /// A stored card: only its last four digits and its expiry are kept.
    /// </summary>
    public class CreditCard
    {
        public string Id { get; set; }
        public string LastFour { get; set; }
        public DateTime ExpirationDate { get; set; }
    }
}
