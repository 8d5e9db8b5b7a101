namespace VelroVio.Models
{
    /// <summary>
    /// A user's car. isDeleted marks a car to remove when a list of cars is sent.
    /// </summary>
    public class EP24C_Cars
    {
        public int Id { get; set; }
        public int IdMaster { get; set; }
        public string Plate { get; set; }
        public string Model { get; set; }
        public int? IdcarModel { get; set; }
        public string Color { get; set; }
        public bool isDeleted { get; set; }
    }
}
