// The server replacement: subscriptions (web API). Prices and lengths come from the subscription
// types of the seed file; a subscription is unpaid until a payment for it is settled.
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static void MapSubscriptions(WebApplication app, Store store)
    {
        app.MapGet("/api/Subscription/SubscriptionParkings", (int idUser) =>
            store.Parkings.Where(p => store.SubscriptionTypes.Any(t => t.IdParking == p.Id))
                .Select(p => new ParkingsModel { Id = p.Id, Name = p.Name }));

        app.MapGet("/api/Subscription/SubscriptionTypes", () =>
            store.SubscriptionTypes.Select(t => new SubscriptionTypesModel
            {
                idParking = t.IdParking,
                subscriptionTypes = new SubscriptionTypes { Id = t.Id, Name = t.Name, Quantity = t.Quantity, TemporalUnity = t.TemporalUnity }
            }));

        app.MapGet("/api/Subscription/SubscriptionPrice", (int idParking, int idSubscription) =>
            store.SubscriptionTypes.FirstOrDefault(t => t.Id == idSubscription && t.IdParking == idParking)?.Price ?? 0);

        app.MapGet("/api/Subscription/MaxPlateSubscription", (int idParking) =>
            store.Parkings.FirstOrDefault(p => p.Id == idParking)?.MaxPlates ?? 0);

        app.MapPost("/api/Subscription/Create", (SubscriptionCreateModel create) =>
        {
            lock (store)
            {
                var type = store.SubscriptionTypes.FirstOrDefault(t => t.Id == create.SubscriptionType && t.IdParking == create.IdParking);
                if (type == null || store.FindUser(create.IdUser) == null)
                    return new APIResponse { Status = false, Message = "Parcheggio o tipologia non validi" };
                var subscription = store.AddSubscription(create.IdUser, type, create.FromDate);
                return new APIResponse { Status = true, Message = subscription.Id.ToString() };
            }
        });

        // A master account sees the subscriptions of all its users, an employee its own.
        app.MapGet("/api/Subscription", (int idUser) =>
        {
            lock (store)
            {
                var user = store.FindUser(idUser);
                return store.Subscriptions
                    .Where(s => user != null && (s.IdUser == idUser || user.Type == 0 && store.MasterOf(s.IdUser) == user.Id))
                    .Select(s => ToModel(store, s)).ToList();
            }
        });

        app.MapGet("/api/Subscription/EditSubscription", (long idSubscription) =>
        {
            lock (store)
                return Find(store, idSubscription) is { } s ? Results.Ok(ToModel(store, s)) : Results.NotFound();
        });

        app.MapPost("/api/Subscription/AddCar", (long idSubscription, int idParking, List<EP24C_Cars> cars) =>
        {
            lock (store)
            {
                var subscription = Find(store, idSubscription);
                if (subscription == null || subscription.Type.IdParking != idParking)
                    return new APICarResponse { Status = false, Message = "Abbonamento non trovato" };
                var limit = store.Parkings.First(p => p.Id == idParking).MaxPlates;
                var master = store.MasterOf(subscription.IdUser);
                var message = "";
                foreach (var car in cars.Where(c => c.isDeleted))
                    subscription.Cars.Remove(car.Id);
                foreach (var car in cars.Where(c => !c.isDeleted && !subscription.Cars.Contains(c.Id)))
                {
                    if (!store.Cars.Any(c => c.Id == car.Id && c.IdMaster == master))
                        message = "Targa " + car.Plate + " non trovata";
                    else if (subscription.Cars.Count >= limit)
                        message = "Raggiunto limite massimo di " + limit + " auto associate all'abbonamento";
                    else
                        subscription.Cars.Add(car.Id);
                }
                return new APICarResponse { Status = true, Message = message, Cars = CarsOf(store, subscription) };
            }
        });

        app.MapPost("/api/Subscription/Renew", ([Microsoft.AspNetCore.Mvc.FromBody] int idSubscription) =>
        {
            lock (store)
            {
                var subscription = Find(store, idSubscription);
                if (subscription == null)
                    return new APIResponse { Status = false, Message = "Abbonamento non trovato" };
                if (!subscription.Expired && (subscription.ToDate - DateTime.Now).Days >= 30)
                    return new APIResponse { Status = false, Message = "L'abbonamento non è ancora rinnovabile" };
                var from = subscription.Expired ? DateTime.Today : subscription.ToDate.Date.AddDays(1);
                (subscription.FromDate, subscription.ToDate) = (from, subscription.Type.End(from));
                (subscription.Amount, subscription.Paid) = (subscription.Type.Price, false);
                return new APIResponse { Status = true, Message = "" };
            }
        });

        app.MapPost("/api/Subscription/Delete", ([Microsoft.AspNetCore.Mvc.FromBody] int idSubscription) =>
        {
            lock (store)
            {
                var subscription = Find(store, idSubscription);
                if (subscription == null || subscription.Paid)
                    return new APIResponse { Status = false, Message = "Abbonamento non cancellabile" };
                store.Subscriptions.Remove(subscription);
                return new APIResponse { Status = true, Message = "" };
            }
        });

        app.MapGet("/api/Subscription/GetPaymentTotalPrice", (long idSubscription) =>
        {
            lock (store)
                return Find(store, idSubscription) is { Paid: false } s ? s.Amount : 0;
        });

        app.MapGet("/api/Subscription/SetPayment", (long idSubscription, double amount) =>
        {
            lock (store)
            {
                var subscription = Find(store, idSubscription);
                if (subscription == null || subscription.Paid || !store.Gateway.Settle(idSubscription, amount))
                    return new APIResponse { Status = false, Message = "Nessun pagamento per l'abbonamento" };
                subscription.Paid = true;
                return new APIResponse { Status = true, Message = "" };
            }
        });
    }

    static Subscription Find(Store store, long id) => store.Subscriptions.FirstOrDefault(s => s.Id == id);

    static List<EP24C_Cars> CarsOf(Store store, Subscription subscription) =>
        store.Cars.Where(c => subscription.Cars.Contains(c.Id)).ToList();

    static SubscriptionModel ToModel(Store store, Subscription s)
    {
        var master = store.MasterOf(s.IdUser);
        return new SubscriptionModel
        {
            Id = s.Id, IdParking = s.Type.IdParking, Parking = store.Parkings.First(p => p.Id == s.Type.IdParking).Name, Type = s.Type.Name,
            FromDate = s.FromDate, ToDate = s.ToDate, Amount = s.Amount, Paid = s.Paid, isExpired = s.Expired,
            SubscriptionCars = new(CarsOf(store, s)),
            UserCars = new(store.Cars.Where(c => c.IdMaster == master && !s.Cars.Contains(c.Id)))
        };
    }
}
