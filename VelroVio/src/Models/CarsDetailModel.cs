namespace VelroVio.Models
{
    /// <summary>
    /// A car model of a make.
    /// </summary>
    public class CarsDetailModel
    {
        public int IdCarModel { get; set; }
        public string Description { get; set; }
    }
}
