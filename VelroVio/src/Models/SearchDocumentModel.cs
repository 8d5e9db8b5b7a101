using System;

namespace VelroVio.Models
{
    /// <summary>
    /// Body of Document/SearchDocuments: the user's documents between two dates, of one type
    /// (4 invoice, 6 credit note, 15 receipt; 0 any) and, when given, for one plate.
    /// </summary>
    public class SearchDocumentModel
    {
        public int idUser { get; set; }
        public DateTime fromDate { get; set; } = DateTime.Today;
        public DateTime toDate { get; set; } = DateTime.Today;
        public int typeDoc { get; set; }
        public string plate { get; set; }
    }
}
