using System;

namespace VelroVio.Models
{
    /// <summary>
    /// A car linked to a disability request.
    /// </summary>
    public class UsersDisabilityCars
    {
        public int Idcar { get; set; }
        public long IduserDisability { get; set; }
        public DateTime DtInsert { get; set; }
    }
}
