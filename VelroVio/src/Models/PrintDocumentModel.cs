namespace VelroVio.Models
{
    /// <summary>
    /// Body of print/Print: the document to print, as base64 when isBase64 is set.
    /// </summary>
    public class PrintDocumentModel
    {
        public int idParking { get; set; }
        public int docYear { get; set; }
        public int docId { get; set; }
        public bool isBase64 { get; set; }
    }
}
