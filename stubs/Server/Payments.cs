// The server replacement: the payment server (braintreeUrl). The payment gateway behind it is a
// billing service, so its stand-in approves no payment: every transaction is recorded and
// answered unpaid, unless a test sets Approves itself.
using VelroVio.Models;

namespace VelroVio.Server;

public class Gateway
{
    /// <summary>Whether transactions are approved. Only a test sets it.</summary>
    public bool Approves { get; set; }

    public Dictionary<string, string> ClientTokens { get; } = new();
    public List<Transaction> Transactions { get; } = new();

    /// <summary>
    /// Takes the approved, not yet used transaction for that booking (the second field of the
    /// booking's custom field) and amount; false when there is none.
    /// </summary>
    public bool Settle(long bookingId, double amount)
    {
        var transaction = Transactions.FirstOrDefault(t => t.Approved && !t.Settled && t.BookingId == bookingId && Math.Abs(t.Amount - amount) < 0.005);
        if (transaction != null)
            transaction.Settled = true;
        return transaction != null;
    }
}

public class Transaction
{
    public string Id { get; set; }
    public string CustomerToken { get; set; }
    public string Nonce { get; set; }
    public double Amount { get; set; }
    public long BookingId { get; set; }
    public bool Approved { get; set; }
    public bool Settled { get; set; }
}

public static partial class ParkingServer
{
    static void MapPayments(WebApplication app, Store store)
    {
        app.MapGet("/api/Transactions/ClientToken", (string customerId) =>
        {
            lock (store)
            {
                var token = Guid.NewGuid().ToString("N");
                store.Gateway.ClientTokens[token] = customerId ?? "";
                return new GetClientTokenResult { Message = token };
            }
        });

        app.MapPost("/api/Transactions/Nonce", (string bookingCustomField, PaymentWithNonceOptions payment) =>
        {
            lock (store)
            {
                var fields = (bookingCustomField ?? "").Split(';');
                if (string.IsNullOrEmpty(payment.Nonce) || payment.Amount <= 0 || fields.Length < 2 || !long.TryParse(fields[1], out var bookingId)
                    || store.Gateway.Transactions.Any(t => t.Nonce == payment.Nonce))
                    return new APIResponse { Status = false, Message = "Pagamento non valido" };
                var transaction = new Transaction
                {
                    Id = Guid.NewGuid().ToString("N")[..10], Nonce = payment.Nonce, Amount = payment.Amount, BookingId = bookingId,
                    Approved = store.Gateway.Approves
                };
                store.Gateway.Transactions.Add(transaction);
                return transaction.Approved
                    ? new APIResponse { Status = true, Message = transaction.Id }
                    : new APIResponse { Status = false, Message = "Pagamento non autorizzato" };
            }
        });

        app.MapGet("/api/app/GetParkingIdBraintree", (int parkingId) =>
            store.Parkings.FirstOrDefault(p => p.Id == parkingId)?.BraintreeId ?? 0);
    }
}
