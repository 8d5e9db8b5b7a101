using System.Collections.Generic;

namespace VelroVio.Models
{
    /// <summary>
    /// A user: a master account (Type 0, IdMaster its own id) or one of its employees (Type 1).
    /// </summary>
    public class UserSlaveAPI
    {
        public int Id { get; set; }
        public int IdMaster { get; set; }
        public int Type { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string QRCode { get; set; }
        public bool DisableSubscription { get; set; }
        public List<int> ParkingDisabled { get; set; } = new List<int>();

        public string UserDescriptionDisplay => FirstName + " " + LastName;
    }
}
