namespace VelroVio.Models
{
    /// <summary>
    /// A subscription type offered by a car park.
    /// </summary>
    public class SubscriptionTypesModel
    {
        public int idParking { get; set; }
        public SubscriptionTypes subscriptionTypes { get; set; }
    }

    /// <summary>
    /// A subscription type: it lasts Quantity days ("D"), months ("M") or years ("Y").
    /// </summary>
    public class SubscriptionTypes
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? Quantity { get; set; }
        public string TemporalUnity { get; set; }
    }
}
