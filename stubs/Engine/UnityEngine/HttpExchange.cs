// Stand-in for the Unity engine: one real HTTP exchange (System.Net.Http) on another thread, shared by WWW and UnityWebRequest.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal sealed class HttpExchange
    {
        private static readonly HttpClient Client = new HttpClient();

        internal static int pending;

        private volatile bool done;

        /// <summary>
        /// Sends at once, on another thread.
        /// </summary>
        public HttpExchange(string method, string url, byte[] body, string contentType, IDictionary<string, string> headers)
        {
            Interlocked.Increment(ref pending);
            _ = Send(method, url, body, contentType, headers);
        }

        public bool IsDone
        {
            get { return done; }
        }

        /// <summary>
        /// The HTTP status, or 0 when no answer came.
        /// </summary>
        public long StatusCode { get; private set; }

        /// <summary>
        /// The response body (also for an error status).
        /// </summary>
        public string Text { get; private set; } = string.Empty;

        /// <summary>
        /// Null on success; "&lt;code&gt; &lt;reason&gt;" for a non-2xx status; the failure's message when no
        /// answer came.
        /// </summary>
        public string Error { get; private set; }

        private async Task Send(string method, string url, byte[] body, string contentType, IDictionary<string, string> headers)
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        if (request.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                        {
                            request.Content.Headers.Remove(header.Key);
                            request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                        else
                        {
                            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                }
                using (HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false))
                {
                    StatusCode = (long)response.StatusCode;
                    Text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        Error = (int)response.StatusCode + " " + (response.ReasonPhrase ?? response.StatusCode.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Error = e.Message;
            }
            finally
            {
                done = true;
                Interlocked.Decrement(ref pending);
            }
        }
    }
}
