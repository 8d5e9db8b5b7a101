// The server replacement: one ASP.NET Core program that stands in for the app's five servers
// (accounts, web API, printing, payments, stops), on the address given by --urls.
using VelroVio.Server;

var url = args.SkipWhile(a => a != "--urls").Skip(1).FirstOrDefault() ?? "http://127.0.0.1:5080";
var app = ParkingServer.Build(url);
app.Run();
