// Stand-in for the Sreality listings API: dotnet SrealityStub.dll PORT [flats.json]
using SrealityStub;

int port = int.Parse(args[0]);
string dataPath = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "flats.json");
StubServer.Start(port, dataPath);
Console.WriteLine($"Sreality stub listening on http://127.0.0.1:{port}/");
Thread.Sleep(Timeout.Infinite);
