// The server replacement: what the profile pages change (personal and billing data, employees,
// the account itself, cars and cards). Cars and cards belong to the master account, so a user's
// lists are those of its master.
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static void MapProfile(WebApplication app, Store store)
    {
        app.MapPut("/api/User/PutSlave", (UserSlaveAPI changed) =>
        {
            lock (store)
            {
                var user = store.FindUser(changed.Id);
                if (user == null || string.IsNullOrWhiteSpace(changed.Email) || store.Users.Any(u => u != user && Same(u.Email, changed.Email)))
                    return new APIResponse { Status = false, Message = "Dati non validi" };
                (user.FirstName, user.LastName, user.Email) = (changed.FirstName, changed.LastName, changed.Email);
                return new APIResponse { Status = true, Message = "" };
            }
        });

        app.MapGet("/api/User/Master", (int id) =>
        {
            lock (store)
                return store.FindUser(id) is { Type: 0 }
                    ? Results.Ok(store.Billing.FirstOrDefault(b => b.Id == id) ?? new UserMaster { Id = id })
                    : Results.NotFound();
        });

        app.MapPut("/api/User", (UserMaster billing) =>
        {
            lock (store)
            {
                if (store.FindUser(billing.Id) is not { Type: 0 })
                    return new APIResponse { Status = false, Message = "Utente non trovato" };
                store.Billing.RemoveAll(b => b.Id == billing.Id);
                store.Billing.Add(billing);
                return new APIResponse { Status = true, Message = "" };
            }
        });

        app.MapPost("/api/RegisterSlaveAPI", (SlaveOptions options) =>
        {
            lock (store)
            {
                if (store.FindUser(options.IdMaster) is not { Type: 0 } || string.IsNullOrEmpty(options.Email)
                    || store.Users.Any(u => Same(u.Email, options.Email)))
                    return new APIResponse { Status = false, Message = "Email già registrata" };
                var id = store.NextId();
                store.Users.Add(new User
                {
                    Id = id, IdMaster = options.IdMaster, Type = 1, Email = options.Email, Password = options.Password,
                    FirstName = options.FirstName, LastName = options.LastName, QRCode = NewCode()
                });
                return new APIResponse { Status = true, Message = id.ToString() };
            }
        });

        app.MapGet("/api/User/Slaves", (int id) =>
        {
            lock (store)
            {
                var master = store.MasterOf(id);
                return store.Users.Where(u => u.Type == 1 && u.IdMaster == master).Select(u => u.ToApi()).ToList();
            }
        });

        // An employee goes alone; a master account goes with all that belongs to it.
        app.MapDelete("/api/User/DeleteSlave", (int id) =>
        {
            lock (store)
            {
                var user = store.FindUser(id);
                if (user == null)
                    return new APIResponse { Status = false, Message = "Utente non trovato" };
                store.Users.Remove(user);
                if (user.Type == 0)
                {
                    store.Users.RemoveAll(u => u.IdMaster == user.Id);
                    store.Cars.RemoveAll(c => c.IdMaster == user.Id);
                    store.Cards.RemoveAll(c => c.IdUser == user.Id);
                    store.Billing.RemoveAll(b => b.Id == user.Id);
                }
                return new APIResponse { Status = true, Message = "" };
            }
        });

        app.MapGet("/api/Car", (int idUser) =>
        {
            lock (store)
            {
                var master = store.MasterOf(idUser);
                return store.Cars.Where(c => c.IdMaster == master).ToList();
            }
        });

        app.MapPost("/api/Car", (EP24C_Cars car) =>
        {
            lock (store)
                return AddCar(store, car) ?? new APIResponse { Status = true, Message = "" };
        });

        app.MapDelete("/api/Car/{id:int}", (int id) =>
        {
            lock (store)
                return store.Cars.RemoveAll(c => c.Id == id) > 0
                    ? new APIResponse { Status = true, Message = "" }
                    : new APIResponse { Status = false, Message = "Auto non trovata" };
        });

        app.MapGet("/api/BraintreeCreditCard", (int idUser) =>
        {
            lock (store)
            {
                var master = store.MasterOf(idUser);
                return store.Cards.Where(c => c.IdUser == master).Select(c => c.Data).ToList();
            }
        });

        app.MapPost("/api/BraintreeCreditCard", (CreditCardAPI card) =>
        {
            lock (store)
                return AddCard(store, card) ?? new APIResponse { Status = true, Message = "" };
        });

        app.MapDelete("/api/BraintreeCreditCard/{id}", (string id) =>
        {
            lock (store)
                return store.Cards.RemoveAll(c => c.Data.Id == id) > 0
                    ? new APIResponse { Status = true, Message = "" }
                    : new APIResponse { Status = false, Message = "Carta non trovata" };
        });
    }
}
