// Stand-in for Unity purchasing: a store product, which the client only passes to its analytics.
namespace UnityEngine.Purchasing
{
    public class Product
    {
    }
}
