using System.Collections.Generic;
using System.Linq;

namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// Drops logs whose message contains any of the given texts.
    /// </summary>
    public sealed class MessageLogFilter : ILogObjectFilter
    {
        private readonly IList<string> messagesToFilter;

        public MessageLogFilter(IList<string> messagesToFilter)
        {
            this.messagesToFilter = messagesToFilter;
        }

        public bool IsLogPasses(LogObject logObject)
        {
            return !this.messagesToFilter.Any(message => logObject.Message.Contains(message));
        }
    }
}
