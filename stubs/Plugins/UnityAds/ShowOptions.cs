// Stand-in for Unity Ads: the options of one ad show, with the callback that receives its result.
using System;

namespace UnityEngine.Advertisements
{
    public class ShowOptions
    {
        public bool pause;

        public Action<ShowResult> resultCallback;
    }
}
