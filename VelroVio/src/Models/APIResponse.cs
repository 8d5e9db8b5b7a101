namespace VelroVio.Models
{
    /// <summary>
    /// The servers' usual answer. On login and sign-up Message holds the user id, on Subscription/Create the new subscription id.
    /// </summary>
    public class APIResponse
    {
        public bool Status { get; set; }
        public string Message { get; set; }
    }
}
