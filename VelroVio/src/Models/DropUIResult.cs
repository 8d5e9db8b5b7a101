namespace VelroVio.Models
{
    /// <summary>
    /// What the payment drop-in hands back.
    /// </summary>
    public class DropUIResult
    {
        public string Nonce { get; set; }
    }
}
