// The server replacement: disability requests (web API). A new request waits (Status 0) for an
// operator; an active one (Status 1) may have one car linked.
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static readonly string[] AllowedAttachments = { ".jpg", ".jpeg", ".png", ".pdf" };

    const int MaxPlatesPerRequest = 1;

    static void MapDisability(WebApplication app, Store store)
    {
        app.MapGet("/api/User/GetUserDisability", (int idUser) =>
        {
            lock (store)
                return store.DisabilityRequests.Where(r => r.IdUser == store.MasterOf(idUser))
                    .Select(r => new UserDisabilityDetailModel { UsersDisability = r.Data, ListCars = r.Cars }).ToList();
        });

        app.MapPost("/api/User/SaveUserDisability", (APIUserDisability request) =>
        {
            lock (store)
            {
                if (store.FindUser(request.IdUser) == null || request.DtDeadline.Date < DateTime.Today)
                    return new APIResponse { Status = false, Message = "Data scadenza non valida" };
                if (request.ListAttaches == null || request.ListAttaches.Count == 0
                    || request.ListAttaches.Any(a => !AllowedAttachments.Contains(a.FileExt) || !IsBase64(a.Base64)))
                    return new APIResponse { Status = false, Message = "Allegati non validi" };
                if (store.DisabilityRequests.Any(r => r.IdUser == request.IdUser && r.Data.Status == 0))
                    return new APIResponse { Status = false, Message = "È già presente una richiesta in attesa" };
                store.DisabilityRequests.Add(new DisabilityRequest
                {
                    IdUser = request.IdUser, Attaches = request.ListAttaches,
                    Data = new UsersDisability { Id = store.NextId(), DtInsert = DateTime.Now, DtDeadline = request.DtDeadline.Date, Status = 0 }
                });
                return new APIResponse { Status = true, Message = "Richiesta inviata" };
            }
        });

        app.MapGet("/api/User/DeleteUserDisability", (long id) =>
        {
            lock (store)
            {
                var request = store.DisabilityRequests.FirstOrDefault(r => r.Data.Id == id);
                if (request == null || request.Data.Status == 1)
                    return new APIResponse { Status = false, Message = "Richiesta non cancellabile" };
                store.DisabilityRequests.Remove(request);
                return new APIResponse { Status = true, Message = "Richiesta cancellata" };
            }
        });

        app.MapPost("/api/User/AddCarDisability", (long idUserDisability, List<EP24C_Cars> cars) =>
        {
            lock (store)
            {
                var request = store.DisabilityRequests.FirstOrDefault(r => r.Data.Id == idUserDisability);
                if (request == null || request.Data.Status != 1 || request.Data.DtDeadline < DateTime.Today)
                    return new APICarResponse { Status = false, Message = "Richiesta non attiva" };
                var message = "";
                foreach (var car in cars)
                {
                    if (car.isDeleted)
                        request.Cars.RemoveAll(c => c.Idcar == car.Id);
                    else if (!store.Cars.Any(c => c.Id == car.Id && c.IdMaster == request.IdUser))
                        message = "Targa " + car.Plate + " non trovata";
                    else if (request.Cars.Count >= MaxPlatesPerRequest)
                        message = "Raggiunto il numero massimo di targhe per la richiesta";
                    else if (request.Cars.All(c => c.Idcar != car.Id))
                        request.Cars.Add(new UsersDisabilityCars { Idcar = car.Id, IduserDisability = request.Data.Id, DtInsert = DateTime.Now });
                }
                return new APICarResponse
                {
                    Status = true, Message = message, Cars = store.Cars.Where(c => request.Cars.Any(l => l.Idcar == c.Id)).ToList()
                };
            }
        });
    }

    static bool IsBase64(string text) => !string.IsNullOrEmpty(text) && Convert.TryFromBase64String(text, new byte[text.Length], out _);
}
