// Stand-in for the Unity engine: WWW, a real HTTP request (System.Net.Http) that a coroutine can wait for.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private static readonly HttpClient Client = new HttpClient();

        internal static int pending;

        private volatile bool done;

        private string responseText = string.Empty;

        private string responseError;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, null)
        {
        }

        /// <summary>
        /// Sends at once, on another thread: a GET, or a POST when there is post data (form content type
        /// unless the headers name one).
        /// </summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            Interlocked.Increment(ref pending);
            _ = Send(url, postData, headers);
        }

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>
        /// The response body (also for an error status); empty until done.
        /// </summary>
        public string text
        {
            get { return done ? responseText : string.Empty; }
        }

        /// <summary>
        /// Null on success; "&lt;code&gt; &lt;reason&gt;" (e.g. "401 Unauthorized") for a non-2xx status; the
        /// failure's message when no answer came.
        /// </summary>
        public string error
        {
            get { return done ? responseError : null; }
        }

        /// <summary>
        /// The downloaded image as a texture (textures hold no pixels here); null until done.
        /// </summary>
        public Texture texture
        {
            get { return done ? new Texture() : null; }
        }

        /// <summary>
        /// Nothing to release: the request ends on its own.
        /// </summary>
        public void Dispose()
        {
        }

        private async Task Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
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
                    responseText = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        responseError = (int)response.StatusCode + " " + (response.ReasonPhrase ?? response.StatusCode.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                responseError = e.Message;
            }
            finally
            {
                done = true;
                Interlocked.Decrement(ref pending);
            }
        }
    }
}
