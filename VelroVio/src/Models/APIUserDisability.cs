using System;
using System.Collections.Generic;

namespace VelroVio.Models
{
    /// <summary>
    /// Body of User/SaveUserDisability: a new request with its attachments.
    /// </summary>
    public class APIUserDisability
    {
        public int IdUser { get; set; }
        public DateTime DtDeadline { get; set; }
        public List<UserDisabilityAttach> ListAttaches { get; set; }
    }
}
