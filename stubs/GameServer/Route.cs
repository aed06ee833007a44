// Stand-in for the game's server: one URL pattern of its REST API and the handler that answers it.
using System;
using System.Collections.Generic;

namespace Server
{
    /// <summary>
    /// A method and a path pattern such as "/api/army/soldiers/{id}/sell"; a "{name}" segment matches any one
    /// segment and is handed to the handler under that name. Literal segments match without regard to case.
    /// </summary>
    internal sealed class Route
    {
        private readonly string method;
        private readonly string[] segments;

        public Route(string method, string pattern, Func<RequestContext, object> handler)
        {
            this.method = method;
            segments = pattern.Trim('/').Split('/');
            Handler = handler;
        }

        public Func<RequestContext, object> Handler { get; private set; }

        /// <summary>
        /// Returns the values of the pattern's "{name}" segments, or null when the request is not for this route.
        /// </summary>
        public IDictionary<string, string> Match(string requestMethod, string path)
        {
            var parts = path.Trim('/').Split('/');
            if (!string.Equals(requestMethod, method, StringComparison.OrdinalIgnoreCase) || parts.Length != segments.Length)
            {
                return null;
            }

            var values = new Dictionary<string, string>();
            for (int i = 0; i < segments.Length; i++)
            {
                if (segments[i].StartsWith("{") && segments[i].EndsWith("}"))
                {
                    values[segments[i].Substring(1, segments[i].Length - 2)] = Uri.UnescapeDataString(parts[i]);
                }
                else if (!string.Equals(segments[i], parts[i], StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
            }

            return values;
        }
    }
}
