namespace VelroVio.Models
{
    /// <summary>
    /// Card data of a payment in progress.
    /// </summary>
    public class CardInfo
    {
    }
}
