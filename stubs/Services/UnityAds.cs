// Stand-in for the Unity Ads plugin (namespace UnityEngine.Advertisements). After Initialize an ad
// is always ready; Show prints a line and answers the result callback once, with nextResult.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowOptions
    {
        public bool pause;
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// Test hook: the result the next shown ads report (Finished unless a test sets another).
        public static ShowResult nextResult = ShowResult.Finished;

        static bool initialized;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string appId) { initialized = true; }

        public static bool isReady(string zoneId = null) { return initialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult result = initialized ? nextResult : ShowResult.Failed;
            Console.Out.WriteLine(initialized
                ? "[Unity Ads] video ad shown" + (zoneId != null ? " (" + zoneId + ")" : "") + ": " + result
                : "[Unity Ads] no ad ready: Failed");
            options?.resultCallback?.Invoke(result);
        }
    }
}
