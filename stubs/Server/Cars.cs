// The server replacement: car makes and models (reference data), a user's cars and cards.
using System.Globalization;
using VelroVio.Models;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    static void MapCars(WebApplication app, Store store)
    {
        app.MapGet("/api/EP24C/GetCarMakes", (bool escludiSenzaModello) =>
            store.CarMakes.Where(m => !escludiSenzaModello || m.Models.Count > 0)
                .Select(m => new CarMake { Id = m.Id, Description = m.Description }));

        app.MapGet("/api/EP24C/GetCarModels", (long idCarMake) =>
            store.CarMakes.FirstOrDefault(m => m.Id == idCarMake)?.Models ?? new List<CarsDetailModel>());
    }

    /// <summary>Adds a car for its master account; null when added, else the refusal.</summary>
    static APIResponse AddCar(Store store, EP24C_Cars car)
    {
        var plate = PlateOf(car.Plate);
        if (string.IsNullOrEmpty(plate) || store.FindUser(car.IdMaster) == null)
            return new APIResponse { Status = false, Message = "Targa o utente non validi" };
        if (store.Cars.Any(c => c.IdMaster == car.IdMaster && c.Plate == plate))
            return new APIResponse { Status = false, Message = "Targa già presente" };
        store.Cars.Add(new EP24C_Cars
        {
            Id = store.NextId(), IdMaster = car.IdMaster, Plate = plate, Model = car.Model, IdcarModel = car.IdcarModel, Color = car.Color
        });
        return null;
    }

    /// <summary>
    /// Checks a card as a card vault does (number by the Luhn rule, expiry MM/YY not past, CVV)
    /// and keeps its last four digits and its expiry; null when added, else the refusal.
    /// </summary>
    static APIResponse AddCard(Store store, CreditCardAPI card)
    {
        var number = card.Number?.Replace(" ", "") ?? "";
        var month = DateTime.TryParseExact(card.ExpirationDate, "MM/yy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var m) ? m : (DateTime?)null;
        var valid = int.TryParse(card.CustomerId, out var idUser) && store.FindUser(idUser) != null
            && number.Length is >= 12 and <= 19 && number.All(char.IsDigit) && Luhn(number)
            && card.CVV is { Length: 3 or 4 } && card.CVV.All(char.IsDigit) && month != null;
        if (!valid)
            return new APIResponse { Status = false, Message = "Carta di credito non valida" };
        var expiration = month.Value.AddMonths(1).AddDays(-1);
        if (expiration < DateTime.Today)
            return new APIResponse { Status = false, Message = "Carta di credito scaduta" };
        store.Cards.Add(new Card
        {
            IdUser = idUser,
            Data = new CreditCard { Id = Guid.NewGuid().ToString("N")[..8], LastFour = number[^4..], ExpirationDate = expiration }
        });
        return null;
    }

    /// <summary>A plate as stored: upper case, without spaces.</summary>
    static string PlateOf(string typed) => typed?.Replace(" ", "").ToUpperInvariant();

    static bool Luhn(string digits)
    {
        var sum = 0;
        for (var i = 0; i < digits.Length; i++)
        {
            var d = digits[digits.Length - 1 - i] - '0';
            if (i % 2 == 1 && (d *= 2) > 9)
                d -= 9;
            sum += d;
        }
        return sum % 10 == 0;
    }
}
