// The server replacement of the app's five servers. App.xaml.cs keeps each base address's path
// on this server, so the routes below are those paths followed by what ApiServices appends.
using System.Text.Json;

namespace VelroVio.Server;

public static partial class ParkingServer
{
    public static WebApplication Build(string url, string seedFile = null)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        builder.Logging.ClearProviders();
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
        var store = Store.Load(seedFile ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
        builder.Services.AddSingleton(store);

        var app = builder.Build();
        MapHome(app, store);
        MapAccounts(app, store);
        MapCars(app, store);
        MapProfile(app, store);
        MapSubscriptions(app, store);
        MapPayments(app, store);
        MapDocuments(app, store);
        MapStops(app, store);
        MapDisability(app, store);
        return app;
    }

    static void MapHome(WebApplication app, Store store)
    {
        app.MapGet("/api/Start", () => "START");
        app.MapGet("/api/app/EP24C/Parkings", () => store.Parkings.Select(p => p.ToMapEntry()));
    }
}
