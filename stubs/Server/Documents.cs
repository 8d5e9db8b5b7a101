// The server replacement: a customer's documents (web API) and their printing (the print server
// under printApiUrl), which makes a one-page PDF of the document's data.
using System.Globalization;
using System.Text;
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static void MapDocuments(WebApplication app, Store store)
    {
        app.MapPost("/api/Document/SearchDocuments", (SearchDocumentModel search) =>
        {
            lock (store)
            {
                var email = store.FindUser(search.idUser)?.Email;
                return store.Documents
                    .Where(d => Same(d.Email, email) && d.Date.Date >= search.fromDate.Date && d.Date.Date <= search.toDate.Date
                                && (search.typeDoc == 0 || d.TypeDoc == search.typeDoc)
                                && (string.IsNullOrWhiteSpace(search.plate) || d.Plate.Contains(search.plate.Trim(), StringComparison.OrdinalIgnoreCase)))
                    .OrderBy(d => d.Date)
                    .Select(d => new SearchDocumentViewModel
                    {
                        idDoc = d.IdDoc, docYear = d.DocYear, idParking = d.IdParking, typeDocDescr = d.Description, totalToPay = d.Total,
                        DateNumber = $"{d.Date:dd/MM/yyyy} - N. {d.IdDoc}/{d.DocYear}"
                    }).ToList();
            }
        });

        app.MapPost("/print/Print", (PrintDocumentModel print) =>
        {
            var document = store.Documents.FirstOrDefault(d => d.IdParking == print.idParking && d.DocYear == print.docYear && d.IdDoc == print.docId);
            if (document == null)
                return Results.NotFound();
            var parking = store.Parkings.FirstOrDefault(p => p.Id == document.IdParking);
            var pdf = Pdf(new[]
            {
                $"{document.Description} N. {document.IdDoc}/{document.DocYear} del {document.Date:dd/MM/yyyy}",
                $"Parcheggio: {parking?.Name}, {parking?.Address}, {parking?.City}",
                $"Targa: {document.Plate}",
                "Totale: EUR " + document.Total.ToString("0.00", CultureInfo.InvariantCulture)
            });
            return print.isBase64 ? Results.Json(Convert.ToBase64String(pdf)) : Results.File(pdf, "application/pdf");
        });
    }

    /// <summary>A one-page PDF with the given lines in Helvetica.</summary>
    static byte[] Pdf(IEnumerable<string> lines)
    {
        var text = new StringBuilder("BT /F1 12 Tf 50 780 Td 16 TL\n");
        foreach (var line in lines)
            text.Append('(').Append(line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
        text.Append("ET");
        var content = Encoding.Latin1.GetBytes(text.ToString());
        var objects = new[]
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Length {content.Length} >>\nstream\n{Encoding.Latin1.GetString(content)}\nendstream"
        };
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Length; i++)
        {
            offsets.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets)
            pdf.Append($"{offset:D10} 00000 n \n");
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.Latin1.GetBytes(pdf.ToString());
    }
}
