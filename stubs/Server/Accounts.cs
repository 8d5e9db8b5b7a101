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

        app.MapGet("/api/User/{id:int}", (int id) =>
        {
            lock (store)
                return store.FindUser(id) is { } user ? Results.Ok(user.ToApi()) : Results.NotFound();
        });
    }

    static bool Same(string email, string other) => string.Equals(email?.Trim(), other?.Trim(), StringComparison.OrdinalIgnoreCase);

    static string NewCode() => Guid.NewGuid().ToString("N")[..12].ToUpperInvariant();
}
