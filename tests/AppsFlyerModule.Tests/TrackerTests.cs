/*
 * Checks that Tracker passes its settings to the stub SDK and turns the SDK's results into plain
 * values. Every test reads the same static AppsFlyerTracker instance, so state such as the launch
 * count carries over between tests.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AppsFlyerLib;
using AppsFlyerModule;
using Windows.Foundation;
using Xunit;

public class TrackerTests
{
    static AppsFlyerTracker Sdk => AppsFlyerTracker.GetAppsFlyerTracker();

    [Fact]
    public void InitializeHandsOnAppIdAndDevKey()
    {
        Tracker.Initialize("id1", "key1");
        Assert.Equal(("id1", "key1"), (Sdk.appId, Sdk.devKey));
    }

    [Fact]
    public void SetUserIdHandsOnTheId()
    {
        Tracker.SetUserId("user1");
        Assert.Equal("user1", Sdk.customerUserId);
    }

    [Fact]
    public async Task GetConversionDataAsyncGivesTheData()
    {
        Tracker.Initialize("id1", "key1");
        // The second call makes sure this is not the first launch: the stub reports
        // is_first_launch true only when its count is exactly one.
        Tracker.Initialize("id1", "key1");
        Assert.Equal("{\"af_status\":\"Organic\",\"is_first_launch\":false}", await Tracker.GetConversionDataAsync());
    }

    [Fact]
    public void TrackEventAsyncCallsBackWithTheStatus()
    {
        Tracker.Initialize("id1", "key1");
        var results = new List<bool>();
        var values = new Dictionary<string, object> { ["price"] = 9.99 };
        Tracker.TrackEventAsync("purchase", values, results.Add);
        // The empty event name makes the stub answer Forbidden, which arrives as false.
        Tracker.TrackEventAsync("", values, results.Add);
        // A null callback must not throw, and it adds no entry, so only two results are expected.
        Tracker.TrackEventAsync("purchase", values, null);
        Assert.Equal(new[] { true, false }, results);
    }

    [Fact]
    public void ToStringNamesTheClass() =>
        Assert.Equal("AppsFlyerModule.Tracker", ((IStringable)new Tracker()).ToString());
}
