#region Using Directives

using System.Diagnostics.CodeAnalysis;

#endregion

namespace Dranera.PocketTroopers.Communication
{
    /// <summary>
    /// Defines headers used in requests.
    /// </summary>
    public static class RequestHeaders
    {
        /// <summary>
        /// The header name of authentication token.
        /// </summary>
        public static readonly string Authentication = "Authentication";

        /// <summary>
        /// The header name of client version used to make a request.
        /// </summary>
        public static readonly string ClientVersion = "ClientVersion";

        /// <summary>
        /// The header name of interface version used to make a request.
        /// </summary>
        public static readonly string ApiVersion = "ApiVersion";
    }
}
