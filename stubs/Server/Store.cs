// The server replacement's in-memory data: reference data from the seed file beside it, and
// everything the app creates while it runs.
using System.Text.Json;
using VelroVio.Models;

namespace VelroVio.Server;

public class Store
{
    // Reference data from the seed file.
    public List<Parking> Parkings { get; set; } = new();

    public List<Make> CarMakes { get; set; } = new();
    public List<SubscriptionType> SubscriptionTypes { get; set; } = new();
    public List<Document> Documents { get; set; } = new();
    public List<Stop> Stops { get; set; } = new();
    public List<History> Histories { get; set; } = new();

    /// <summary>The day the server started, from which the histories' days count.</summary>
    public DateTime Started { get; } = DateTime.Today;

    // What the app creates.
    public List<User> Users { get; } = new();
    public List<EP24C_Cars> Cars { get; } = new();
    public List<Card> Cards { get; } = new();
    public List<UserMaster> Billing { get; } = new();
    public List<Subscription> Subscriptions { get; } = new();
    public Gateway Gateway { get; } = new();
    public List<DisabilityRequest> DisabilityRequests { get; } = new();

    int lastId;

    public int NextId() => ++lastId;

    public User FindUser(int id) => Users.FirstOrDefault(u => u.Id == id);

    /// <summary>The master account of a user (itself for a master); 0 when there is no such user.</summary>
    public int MasterOf(int idUser) => FindUser(idUser)?.IdMaster ?? 0;

    /// <summary>Adds a subscription of that type for the user, from that day to the end its type gives, at the type's price.</summary>
    public Subscription AddSubscription(int idUser, SubscriptionType type, DateTime from, bool paid = false)
    {
        var subscription = new Subscription
        {
            Id = NextId(), IdUser = idUser, Type = type, FromDate = from.Date, ToDate = type.End(from), Amount = type.Price, Paid = paid
        };
        Subscriptions.Add(subscription);
        return subscription;
    }

    public static Store Load(string seedFile)
    {
        var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(seedFile), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        foreach (var stop in store.Stops)
            stop.FromDate = DateTime.Now.AddMinutes(-stop.StartedMinutesAgo);
        return store;
    }
}

public class Parking
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Address { get; set; }
    public string City { get; set; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public int BraintreeId { get; set; }
    public short MaxPlates { get; set; }
    public double HourlyRate { get; set; }

    public ParkingMapExtendedAPI ToMapEntry() => new()
    {
        Name = Name, Address = Address, City = City, Latitude = Latitude, Longitude = Longitude
    };
}

public class User
{
    public int Id { get; set; }
    public int IdMaster { get; set; }
    public int Type { get; set; }
    public string Email { get; set; }
    public string Password { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string QRCode { get; set; }

    public UserSlaveAPI ToApi() => new()
    {
        Id = Id, IdMaster = IdMaster, Type = Type, Email = Email, FirstName = FirstName, LastName = LastName, QRCode = QRCode
    };
}

public class Make
{
    public long Id { get; set; }
    public string Description { get; set; }
    public List<CarsDetailModel> Models { get; set; } = new();
}

/// <summary>A stored card: the vault keeps its last four digits and its expiry, not the number.</summary>
public class Card
{
    public int IdUser { get; set; }
    public CreditCard Data { get; set; }
}

public class SubscriptionType
{
    public int Id { get; set; }
    public int IdParking { get; set; }
    public string Name { get; set; }
    public int Quantity { get; set; }
    public string TemporalUnity { get; set; }
    public double Price { get; set; }

    /// <summary>The last day of a period of this type starting on the given day.</summary>
    public DateTime End(DateTime from) => TemporalUnity switch
    {
        "D" => from.Date.AddDays(Quantity).AddDays(-1),
        "M" => from.Date.AddMonths(Quantity).AddDays(-1),
        _ => from.Date.AddYears(Quantity).AddDays(-1)
    };
}

public class Subscription
{
    public long Id { get; set; }
    public int IdUser { get; set; }
    public SubscriptionType Type { get; set; }
    public DateTime FromDate { get; set; }
    public DateTime ToDate { get; set; }
    public double Amount { get; set; }
    public bool Paid { get; set; }
    public List<int> Cars { get; } = new();

    public bool Expired => ToDate.Date < DateTime.Today;
}

/// <summary>An accounting document of the customer with that e-mail (reference data).</summary>
public class Document
{
    public string Email { get; set; }
    public int IdDoc { get; set; }
    public int DocYear { get; set; }
    public int TypeDoc { get; set; }
    public DateTime Date { get; set; }
    public int IdParking { get; set; }
    public string Plate { get; set; }
    public double Total { get; set; }

    public string Description => TypeDoc switch { 4 => "FATTURA", 6 => "NOTA DI CREDITO", 15 => "SCONTRINO", _ => "DOCUMENTO" };
}

/// <summary>A car parked in a car park (reference data: it came in that many minutes before the server started).</summary>
public class Stop
{
    public long Id { get; set; }
    public string Plate { get; set; }
    public int IdParking { get; set; }
    public int StartedMinutesAgo { get; set; }
    public bool Paid { get; set; }

    public DateTime FromDate { get; set; }

    /// <summary>The car park's hourly rate for every hour started since the car came in.</summary>
    public double AmountDue(Parking parking) => Math.Ceiling((DateTime.Now - FromDate).TotalHours) * parking.HourlyRate;
}

/// <summary>What the account with that e-mail comes with when it is created (reference data).</summary>
public class History
{
    public string Email { get; set; }
    public List<PastRequest> DisabilityRequests { get; set; } = new();
    public List<PastSubscription> Subscriptions { get; set; } = new();
}

/// <summary>A disability request sent that many days before the server started, ending that many days after it.</summary>
public class PastRequest
{
    public int InsertedDaysAgo { get; set; }
    public int DeadlineInDays { get; set; }
    public int Status { get; set; }
}

/// <summary>A subscription of that type, started that many days before the server started.</summary>
public class PastSubscription
{
    public int IdType { get; set; }
    public int StartedDaysAgo { get; set; }
    public bool Paid { get; set; }
}

/// <summary>A disability request with its attachments; an operator sets it active (Status 1) or refused.</summary>
public class DisabilityRequest
{
    public int IdUser { get; set; }
    public UsersDisability Data { get; set; }
    public List<UserDisabilityAttach> Attaches { get; set; } = new();
    public List<UsersDisabilityCars> Cars { get; } = new();
}
