// Test helper: the app on the host, against the server replacement started on 127.0.0.1.
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using VelroVio.Helpers;
using VelroVio.Host;
using VelroVio.Models;
using VelroVio.Server;
using VelroVio.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelroVio.Tests;

public sealed class Phone : IDisposable
{
    static readonly int Port = FreePort();

    WebApplication server;

    [ModuleInitializer]
    internal static void PointTheAppAtThisMachine() =>
        Environment.SetEnvironmentVariable("VELROVIO_SERVER", $"http://127.0.0.1:{Port}");

    Phone(bool withServer)
    {
        // Each phone keeps its settings apart from the others'.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory("velrovio").FullName);
        if (withServer)
            StartServer();
    }

    public Screen Screen { get; private set; }

    /// <summary>The screen after the last command.</summary>
    public string Text { get; private set; }

    /// <summary>A phone whose app is not started yet, with the server running.</summary>
    public static Phone WithServer() => new(true);

    /// <summary>The app started with no server answering.</summary>
    public static Phone WithoutServer() => new Phone(false).Start();

    /// <summary>The app started with the server running.</summary>
    public static Phone Started() => WithServer().Start();

    /// <summary>The e-mail whose account the server replacement's seed file gives documents, disability requests and a paid subscription.</summary>
    public const string SeededEmail = "mario.rossi@example.it";

    /// <summary>The app started, signed in silently with an account made beforehand.</summary>
    public static Phone SignedIn(Action<Phone> beforeStart = null, string email = "giulia.verdi@example.it", string password = "segreto1")
    {
        var phone = WithServer();
        phone.Register(email, password);
        Settings.lastEmail = email;
        Settings.lastPassword = password;
        beforeStart?.Invoke(phone);
        return phone.Start();
    }

    /// <summary>The app started, signed in silently as an employee (Type 1) of a master account.</summary>
    public static Phone SignedInAsEmployee()
    {
        var phone = WithServer();
        var master = phone.Register("giulia.verdi@example.it", "segreto1");
        new ApiServices().AddUserSlave(App.masterUrl, new SlaveOptions
        {
            IdMaster = master, FirstName = "Anna", LastName = "Bianchi", Email = "anna.bianchi@example.it", Password = "segreto2"
        }).Wait();
        Settings.lastEmail = "anna.bianchi@example.it";
        Settings.lastPassword = "segreto2";
        return phone.Start();
    }

    public Phone Start()
    {
        Screen = new Screen();
        Text = Screen.Show();
        return this;
    }

    public string Do(string command) => Text = Screen.Run(command);

    /// <summary>Runs the commands one after the other and returns the last screen.</summary>
    public string Do(params string[] commands)
    {
        foreach (var command in commands)
            Do(command);
        return Text;
    }

    /// <summary>Closes the app and starts it again; the server and the saved settings stay.</summary>
    public Phone Restart()
    {
        Screen.Dispose();
        return Start();
    }

    /// <summary>Puts cars with these plates on the first account, as if added earlier.</summary>
    public void AddCars(params string[] plates)
    {
        foreach (var plate in plates)
            Store.Cars.Add(new EP24C_Cars { Id = Store.NextId(), IdMaster = Store.Users[0].Id, Plate = plate });
    }

    /// <summary>The server replacement's data.</summary>
    public Store Store => server.Services.GetRequiredService<Store>();

    public int Register(string email, string password) =>
        int.Parse(new ApiServices().Register(App.masterUrl, new UserOptions { Email = email, Password = password }).Result.Message);

    public void StopServer()
    {
        server.StopAsync().Wait();
        server.DisposeAsync().AsTask().Wait();
        server = null;
    }

    void StartServer()
    {
        server = ParkingServer.Build($"http://127.0.0.1:{Port}");
        server.StartAsync().Wait();
    }

    public void Dispose()
    {
        Screen?.Dispose();
        if (server != null)
            StopServer();
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
