// Stand-in for the game's server: what a route handler reads from one request.
using System.Collections.Generic;
using System.IO;
using System.Net;
using Newtonsoft.Json;

namespace Server
{
    /// <summary>
    /// The request, its body as text and the values of the route's "{name}" segments.
    /// </summary>
    public sealed class RequestContext
    {
        private readonly IDictionary<string, string> routeValues;

        public RequestContext(HttpListenerRequest request, IDictionary<string, string> routeValues)
        {
            Request = request;
            this.routeValues = routeValues;
            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
            {
                Body = reader.ReadToEnd();
            }
        }

        public HttpListenerRequest Request { get; private set; }

        public string Body { get; private set; }

        /// <summary>
        /// The value of the route segment "{name}".
        /// </summary>
        public string this[string name]
        {
            get { return routeValues[name]; }
        }

        public int GetInt(string name)
        {
            return int.Parse(routeValues[name]);
        }

        /// <summary>
        /// Reads the JSON body with Newtonsoft's default settings; an empty body gives the default of T.
        /// </summary>
        public T ReadBody<T>()
        {
            return string.IsNullOrWhiteSpace(Body) ? default(T) : JsonConvert.DeserializeObject<T>(Body);
        }
    }
}
