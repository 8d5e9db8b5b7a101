using System.Collections.Generic;

namespace VelroVio.Models
{
    /// <summary>
    /// A disability request with the cars linked to it.
    /// </summary>
    public class UserDisabilityDetailModel
    {
        public UsersDisability UsersDisability { get; set; }
        public List<UsersDisabilityCars> ListCars { get; set; }
    }
}
