using System.Collections.Generic;

namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// Keeps logs written by one of the given client versions. Versions are compared as exact
    /// strings.
    /// </summary>
    public sealed class ClientVersionLogFilter : ILogObjectFilter
    {
        private readonly IList<string> supportedClientVersions;

        public ClientVersionLogFilter(IList<string> supportedClientVersions)
        {
            this.supportedClientVersions = supportedClientVersions;
        }

        public bool IsLogPasses(LogObject logObject)
        {
            return this.supportedClientVersions.Contains(logObject.ClientVersion);
        }
    }
}
