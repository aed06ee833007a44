// Stand-in for the Tapjoy SDK: a placement whose content is always available; showing it plays the video at once.
using System;

namespace TapjoyUnity
{
    public class TJPlacement
    {
        private readonly string name;

        private bool contentAvailable;

        private TJPlacement(string name)
        {
            this.name = name;
        }

        public static event Action<TJPlacement> OnRequestSuccess;

        /// <summary>
        /// (placement, error).
        /// </summary>
        public static event Action<TJPlacement, string> OnRequestFailure;

        public static event Action<TJPlacement> OnContentReady;

        public static event Action<TJPlacement> OnContentShow;

        public static event Action<TJPlacement> OnContentDismiss;

        /// <summary>
        /// (placement, request, product id).
        /// </summary>
        public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;

        /// <summary>
        /// (placement, request, item id, quantity).
        /// </summary>
        public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

        public static TJPlacement CreatePlacement(string placementName)
        {
            return new TJPlacement(placementName);
        }

        public string GetName()
        {
            return name;
        }

        public bool IsContentAvailable()
        {
            return contentAvailable;
        }

        public void RequestContent()
        {
            contentAvailable = true;
            Raise(OnRequestSuccess);
            Raise(OnContentReady);
        }

        /// <summary>
        /// Shows the content: the video starts, completes and its view closes, in that order.
        /// </summary>
        public void ShowContent()
        {
            contentAvailable = false;
            Raise(OnContentShow);
            Tapjoy.PlayVideo();
            Raise(OnContentDismiss);
        }

        private void Raise(Action<TJPlacement> handler)
        {
            if (handler != null)
            {
                handler(this);
            }
        }
    }
}
