#:project src/AlleDex/AppsFlyer
using AppsFlyerModule;

Tracker.Initialize(args[0], args[1]);
Tracker.SetUserId("user1");
Console.WriteLine(await Tracker.GetConversionDataAsync());
Tracker.TrackEventAsync("af_purchase", new Dictionary<string, object> { ["af_revenue"] = 9.99, ["af_currency"] = "USD" },
    success => Console.WriteLine($"af_purchase tracked: {success}"));
