namespace VelroVio.Models
{
    /// <summary>
    /// A car park as the map and the home screen list show it.
    /// </summary>
    public class ParkingMapExtendedAPI
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool isVisible { get; set; }
    }
}
