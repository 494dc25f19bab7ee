// Stands in for the Android device and MAUI's renderer: a console that runs the app, prints each
// screen as text and takes typed commands. Usage: dotnet run -- [--data DIR]  (default ./hostdata)
using SolviRix.HH.Host;

var i = Array.IndexOf(args, "--data");
var host = await AppHost.StartAsync(i >= 0 && i + 1 < args.Length ? args[i + 1] : "hostdata");
Console.WriteLine(AppHost.Help);
Console.Write(await host.ExecuteAsync(""));
while (!host.QuitRequested && Console.ReadLine() is string line)
    Console.Write(await host.ExecuteAsync(line));
