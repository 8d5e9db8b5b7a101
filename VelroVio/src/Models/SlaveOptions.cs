namespace VelroVio.Models
{
    /// <summary>
    /// Body of api/RegisterSlaveAPI: a new employee of the master account.
    /// </summary>
    public class SlaveOptions
    {
        public int IdMaster { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
