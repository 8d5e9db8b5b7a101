namespace VelroVio.Models
{
    /// <summary>
    /// The editable personal data of a user.
    /// </summary>
    public class UserSlaveAPITest
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
    }
}
