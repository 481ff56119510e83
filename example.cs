/*
 * Initializes the tracker from the first two arguments, prints conversion data, then awaits the
 * success that the purchase event's callback reports.
 */
#:project src/AlleDex/AppsFlyer
using AppsFlyerModule;

Tracker.Initialize(args[0], args[1]);
Tracker.SetUserId("user1");
Console.WriteLine(await Tracker.GetConversionDataAsync());
var tracked = new TaskCompletionSource<bool>();
Tracker.TrackEventAsync("af_purchase", new Dictionary<string, object> { ["af_revenue"] = 9.99, ["af_currency"] = "USD" },
    success => tracked.SetResult(success));
Console.WriteLine($"af_purchase tracked: {await tracked.Task}");
