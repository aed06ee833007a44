// Stand-in for the Tapjoy SDK: always connected; its video events are raised by a placement's ShowContent, where the video plays to the end at once.
using System;

namespace TapjoyUnity
{
    public static class Tapjoy
    {
        private static string userId;

        public static event Action OnConnectSuccess;

        public static event Action OnConnectFailure;

        public static event Action OnVideoStart;

        /// <summary>
        /// (status).
        /// </summary>
        public static event Action<string> OnVideoError;

        public static event Action OnVideoComplete;

        /// <summary>
        /// (view type).
        /// </summary>
        public static event Action<int> OnViewDidClose;

        public static bool IsConnected
        {
            get { return true; }
        }

        public static void SetUserID(string id)
        {
            userId = id;
        }

        internal static void PlayVideo()
        {
            if (OnVideoStart != null)
            {
                OnVideoStart();
            }

            if (OnVideoComplete != null)
            {
                OnVideoComplete();
            }

            if (OnViewDidClose != null)
            {
                OnViewDidClose(0);
            }
        }
    }
}
