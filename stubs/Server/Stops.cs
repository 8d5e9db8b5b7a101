// The server replacement: the stops server (ep24cApiUrl): parked cars found by plate, with the
// amount owed, and their payment.
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static void MapStops(WebApplication app, Store store)
    {
        app.MapGet("/api/stop/GetStopPayment", (string plate) =>
        {
            lock (store)
            {
                var stop = store.Stops.FirstOrDefault(s => !s.Paid && s.Plate == PlateOf(plate));
                if (stop == null)
                    return Results.NotFound();
                var parking = store.Parkings.First(p => p.Id == stop.IdParking);
                return Results.Ok(new StopPhotoModel
                {
                    Id = stop.Id, IdParking = stop.IdParking, Parking = parking.Name, Lpn = stop.Plate, FromDate = stop.FromDate,
                    TotalPrice = stop.AmountDue(parking)
                });
            }
        });

        app.MapGet("/api/stop/SetPayment", (long idStop, double amount) =>
        {
            lock (store)
            {
                var stop = store.Stops.FirstOrDefault(s => s.Id == idStop);
                if (stop == null || stop.Paid || !store.Gateway.Settle(idStop, amount))
                    return new APIResponse { Status = false, Message = "Nessun pagamento per la sosta" };
                stop.Paid = true;
                return new APIResponse { Status = true, Message = "" };
            }
        });
    }
}
