using System;
using System.Collections.ObjectModel;

namespace VelroVio.Models
{
    /// <summary>
    /// A subscription: its car park and type, its dates and price, the cars on it and the user's
    /// cars that can still be added. isVisible only tells whether its row is expanded.
    /// </summary>
    public class SubscriptionModel
    {
        public long Id { get; set; }
        public int IdParking { get; set; }
        public string Parking { get; set; }
        public string Type { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public double Amount { get; set; }
        public bool Paid { get; set; }
        public bool isExpired { get; set; }
        public bool isVisible { get; set; }
        public ObservableCollection<EP24C_Cars> SubscriptionCars { get; set; } = new ObservableCollection<EP24C_Cars>();
        public ObservableCollection<EP24C_Cars> UserCars { get; set; } = new ObservableCollection<EP24C_Cars>();
    }
}
