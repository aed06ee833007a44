namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// The HTTP method a request is sent with.
    /// </summary>
    public enum RequestType
    {
        GET,
        POST,
        PUT
    }
}
