/*
 * Exposes AppsFlyer tracking to Windows Runtime callers through static members of Tracker, which
 * forward to AppsFlyerBridge, which in turn acts on the tracker object returned by
 * AppsFlyerTracker.GetAppsFlyerTracker. ITrackerStatic lists the static methods that the Static
 * attribute attaches to both classes. Initialize should be called first, since it stores the app
 * id and dev key on that shared tracker before reporting the launch.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Foundation.Metadata;
using AppsFlyerLib;

namespace AppsFlyerModule
{
    [Version(0x1000000), ExclusiveTo(typeof(Tracker))]
    internal interface ITrackerClass
    {
    };

    [Windows.Foundation.Metadata.Guid(3564565738u, 57074, 21907, 114, 158, 117, 135, 129, 206, 76, 250), Version(0x1000000), ExclusiveTo(typeof(Tracker))]
    internal interface ITrackerStatic
    {
        void Initialize([In] String appId, [In] String devKey);
        void SetUserId([In] String userId);
        IAsyncOperation<String> GetConversionDataAsync();
        void TrackEventAsync([In] String eventName, [In] IDictionary<String, Object> eventValues, [In] Callback callback);
    };

    [Windows.Foundation.Metadata.Guid(2805434045u, 25172, 21093, 81, 233, 62, 174, 149, 175, 139, 31)]
    [Version(0x1000000)]
    public delegate void Callback([In] bool success);

    [MarshalingBehavior(MarshalingType.Agile)]
    [Threading(ThreadingModel.Both)]
    [Version(0x1000000)]
    [Activatable(0x1000000)]
    [Static(typeof(ITrackerStatic), 0x1000000)]
    internal sealed class AppsFlyerBridge : ITrackerClass
    {
        public static void Initialize([In] String appId, [In] String devKey)
		{
			// Order matters here: TrackAppLaunch runs only after appId and devKey on the shared
			// tracker hold the values passed in.
			AppsFlyerTracker.GetAppsFlyerTracker().appId = appId;
            AppsFlyerTracker.GetAppsFlyerTracker().devKey = devKey;

            AppsFlyerTracker.GetAppsFlyerTracker().TrackAppLaunch();
		}

		public static void SetUserId([In] String userId)
		{
			AppsFlyerTracker.GetAppsFlyerTracker().customerUserId = userId;
		}

		public static IAsyncOperation<String> GetConversionDataAsync()
		{
            return AppsFlyerTracker.GetAppsFlyerTracker().GetConversionDataAsync();
		}

		public static void TrackEventAsync([In] String eventName, [In] IDictionary<String, Object> eventValues, [In] Callback callback)
		{
			// Adapts the library's status-code callback to this component's bool Callback, so
			// success is true only for ServerStatusCode.Ok and any other status arrives as false.
			// With a null callback the event is still passed to the tracker and its result is
			// dropped.
			AppsFlyerTracker.GetAppsFlyerTracker().TrackEventAsync(eventName, eventValues, new AppsFlyerLib.Callback((status)  => {
                if (callback != null)
                    callback(status == ServerStatusCode.Ok);
            }));
		}
    }

	[MarshalingBehavior(MarshalingType.Agile)]
	[Threading(ThreadingModel.Both)]
    [Version(0x1000000)]
	[Activatable(0x1000000)]
	[Static(typeof(ITrackerStatic), 0x1000000)]
	public sealed class Tracker : ITrackerClass, IStringable
    {
		/// <summary>
		/// Instances hold no state, and the static members below pass straight through to
		/// AppsFlyerBridge.
		/// </summary>
		public Tracker() { }

        public static IAsyncOperation<String> GetConversionDataAsync() => AppsFlyerBridge.GetConversionDataAsync();

        public static void Initialize([In] String appId, [In] String devKey) => AppsFlyerBridge.Initialize(appId, devKey);

        public static void SetUserId([In] String userId) => AppsFlyerBridge.SetUserId(userId);

        public static void TrackEventAsync([In] String eventName, [In] IDictionary<String, Object> eventValues, [In] Callback callback) => AppsFlyerBridge.TrackEventAsync(eventName, eventValues, callback);

        /// <summary>
        /// The explicit IStringable member returns the inherited object ToString result.
        /// </summary>
        String IStringable.ToString() => ToString();
    };
}
