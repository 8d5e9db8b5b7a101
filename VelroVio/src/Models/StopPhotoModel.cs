using System;

namespace VelroVio.Models
{
    /// <summary>
    /// A parking stop found by plate, with the amount owed.
    /// </summary>
    public class StopPhotoModel
    {
        public long Id { get; set; }
        public int IdParking { get; set; }
        public string Parking { get; set; }
        public string Lpn { get; set; }
        public DateTime FromDate { get; set; }
        public double TotalPrice { get; set; }
    }
}
