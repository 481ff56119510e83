// Stand-in for the AppsFlyer SDK, an ad-attribution service that no registry serves.
// It sends nothing anywhere and holds only what AppsFlyerBridge calls.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Foundation;

namespace AppsFlyerLib
{
    public enum ServerStatusCode { Ok, Forbidden }

    public delegate void Callback(ServerStatusCode status);

    public sealed class AppsFlyerTracker
    {
        static readonly AppsFlyerTracker tracker = new AppsFlyerTracker();
        int launches;

        public string appId, devKey, customerUserId;

        public static AppsFlyerTracker GetAppsFlyerTracker() => tracker;

        public void TrackAppLaunch() => launches++;

        public IAsyncOperation<string> GetConversionDataAsync() => Task.FromResult(launches == 0 ? null
            : "{\"af_status\":\"Organic\",\"is_first_launch\":" + (launches == 1 ? "true" : "false") + "}").AsAsyncOperation();

        public void TrackEventAsync(string eventName, IDictionary<string, object> eventValues, Callback callback) =>
            callback(string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(devKey) || string.IsNullOrEmpty(eventName)
                ? ServerStatusCode.Forbidden : ServerStatusCode.Ok);
    }
}
