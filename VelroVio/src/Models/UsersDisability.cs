using System;

namespace VelroVio.Models
{
    /// <summary>
    /// A disability request. Status: 0 pending, 1 active, 3 expired.
    /// </summary>
    public class UsersDisability
    {
        public long Id { get; set; }
        public DateTime DtInsert { get; set; }
        public DateTime DtDeadline { get; set; }
        public int Status { get; set; }
    }
}
