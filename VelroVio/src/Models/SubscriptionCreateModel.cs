using System;

namespace VelroVio.Models
{
    /// <summary>
    /// Body of Subscription/Create; SubscriptionType is the id of the subscription type.
    /// </summary>
    public class SubscriptionCreateModel
    {
        public int IdUser { get; set; }
        public int IdParking { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int SubscriptionType { get; set; }
        public double Amount { get; set; }
    }
}
