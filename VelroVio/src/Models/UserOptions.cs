namespace VelroVio.Models
{
    /// <summary>
    /// Body of sign-in and sign-up.
    /// </summary>
    public class UserOptions
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
    }
}
