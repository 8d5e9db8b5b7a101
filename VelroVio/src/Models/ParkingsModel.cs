namespace VelroVio.Models
{
    /// <summary>
    /// A car park that offers subscriptions.
    /// </summary>
    public class ParkingsModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
