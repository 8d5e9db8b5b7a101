using System.Collections.Generic;

namespace VelroVio.Models
{
    /// <summary>
    /// Answer of the calls that change the cars of a subscription or of a disability request: the cars it now holds.
    /// </summary>
    public class APICarResponse
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public List<EP24C_Cars> Cars { get; set; }
    }
}
