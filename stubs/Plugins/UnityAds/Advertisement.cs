// Stand-in for Unity Ads: once initialized an ad is always ready, and Show plays it at once and reports it finished.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static bool initialized;

        public static bool allowPrecache;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string appId, bool testMode)
        {
            initialized = true;
        }

        public static bool isReady(string zoneId)
        {
            return initialized;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(ShowResult.Finished);
            }
        }
    }
}
