// Stand-in for Unity Ads: how an ad show ended.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }
}
