// The server replacement: accounts (the account server under masterUrl) and users (the web API).
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static void MapAccounts(WebApplication app, Store store)
    {
        app.MapPost("/api/RegisterAPI", (UserOptions options) =>
        {
            lock (store)
            {
                if (string.IsNullOrEmpty(options.Email) || store.Users.Any(u => Same(u.Email, options.Email)))
                    return new APIResponse { Status = false, Message = "Email già registrata" };
                var id = store.NextId();
                store.Users.Add(new User { Id = id, IdMaster = id, Type = 0, Email = options.Email, Password = options.Password, QRCode = NewCode() });
                GiveHistory(store, id, options.Email);
                return new APIResponse { Status = true, Message = id.ToString() };
            }
        });

        app.MapPost("/api/LoginAPI", (UserOptions options) =>
        {
            lock (store)
            {
                var user = store.Users.FirstOrDefault(u => Same(u.Email, options.Email) && u.Password == options.Password);
                return user == null
                    ? new APIResponse { Status = false, Message = "Credenziali errate" }
                    : new APIResponse { Status = true, Message = user.Id.ToString() };
            }
        });

        // No e-mail leaves this host: a registered address, matched ignoring case and surrounding
        // spaces, only gets the success reply that says one was sent.
        app.MapPost("/api/ForgotPasswordAPI", (string email) =>
        {
            lock (store)
                return store.Users.Any(u => Same(u.Email, email))
                    ? new APIResponse { Status = true, Message = "Email di ripristino inviata" }
                    : new APIResponse { Status = false, Message = "Email non registrata" };
        });

        app.MapPost("/api/User/AddUserInformations", (UserInformation information) =>
        {
            lock (store)
            {
                if (information.car != null && AddCar(store, information.car) is { } carError)
                    return carError;
                if (information.creditCard != null && AddCard(store, information.creditCard) is { } cardError)
                    return cardError;
                return new APIResponse { Status = true, Message = "" };
            }
        });

        app.MapGet("/api/User/{id:int}", (int id) =>
        {
            lock (store)
                return store.FindUser(id) is { } user ? Results.Ok(user.ToApi()) : Results.NotFound();
        });
    }

    /// <summary>Gives a new account the disability requests and subscriptions that the seed file holds for its e-mail.</summary>
    static void GiveHistory(Store store, int idUser, string email)
    {
        foreach (var history in store.Histories.Where(h => Same(h.Email, email)))
        {
            foreach (var r in history.DisabilityRequests)
                store.DisabilityRequests.Add(new DisabilityRequest
                {
                    IdUser = idUser,
                    Data = new UsersDisability
                    {
                        Id = store.NextId(), DtInsert = store.Started.AddDays(-r.InsertedDaysAgo), DtDeadline = store.Started.AddDays(r.DeadlineInDays), Status = r.Status
                    }
                });
            foreach (var past in history.Subscriptions)
                store.AddSubscription(idUser, store.SubscriptionTypes.First(t => t.Id == past.IdType), store.Started.AddDays(-past.StartedDaysAgo), past.Paid);
        }
    }

    static bool Same(string email, string other) => string.Equals(email?.Trim(), other?.Trim(), StringComparison.OrdinalIgnoreCase);

    static string NewCode() => Guid.NewGuid().ToString("N")[..12].ToUpperInvariant();
}
