// The host: stands in for the Xamarin.Forms platform of a phone. It starts the app, shows its
// screen as text and reads the user's commands from standard input.
using VelroVio.Host;

using var screen = new Screen();
Console.WriteLine(Screen.Help);
Console.Write(screen.Show());
while (Console.ReadLine() is { } line && line.Trim() != "quit")
    Console.Write(screen.Run(line));
