/*
 * A plain data class with one settable property per billing field of a master account.
 */
namespace VelroVio.Models
{
    /// <summary>
    /// Billing data of a master account.
    /// </summary>
    public class UserMaster
    {
        /// <summary>
        /// No property is checked here, so any of the strings below may arrive null or empty.
        /// </summary>
        public int Id { get; set; }
        public string BusinessName { get; set; }
        public string FiscalCode { get; set; }
        public string VatNumber { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Pec { get; set; }
        public string UniqueCodeFe { get; set; }
    }
}
