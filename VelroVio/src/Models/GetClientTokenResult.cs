namespace VelroVio.Models
{
    /// <summary>
    /// Answer of Transactions/ClientToken: Message is the client token.
    /// </summary>
    public class GetClientTokenResult
    {
        public string Message { get; set; }
    }
}
