/*
 * Holds one hit of a document search as its list row shows it.
 */
namespace VelroVio.Models
{
    /// <summary>
    /// A document found by Document/SearchDocuments.
    /// </summary>
    public class SearchDocumentViewModel
    {
        /// <summary>
        /// idDoc, docYear and idParking mirror the fields that PrintDocumentModel sends.
        /// </summary>
        public int idDoc { get; set; }
        public int docYear { get; set; }
        public int idParking { get; set; }
        public string DateNumber { get; set; }
        public string typeDocDescr { get; set; }
        public double totalToPay { get; set; }
    }
}
