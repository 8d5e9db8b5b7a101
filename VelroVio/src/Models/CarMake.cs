namespace VelroVio.Models
{
    /// <summary>
    /// A car make.
    /// </summary>
    public class CarMake
    {
        public long Id { get; set; }
        public string Description { get; set; }
    }
}
