// Stand-in for the Unity engine: WWW, a real HTTP GET or POST that a coroutine can wait for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        private readonly HttpExchange exchange;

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
            exchange = new HttpExchange(postData == null ? "GET" : "POST", url, postData, "application/x-www-form-urlencoded", headers);
        }

        public bool isDone
        {
            get { return exchange.IsDone; }
        }

        /// <summary>
        /// The response body (also for an error status); empty until done.
        /// </summary>
        public string text
        {
            get { return isDone ? exchange.Text : string.Empty; }
        }

        /// <summary>
        /// Null on success; "&lt;code&gt; &lt;reason&gt;" (e.g. "401 Unauthorized") for a non-2xx status; the
        /// failure's message when no answer came.
        /// </summary>
        public string error
        {
            get { return isDone ? exchange.Error : null; }
        }

        /// <summary>
        /// The downloaded image as a texture (textures hold no pixels here); null until done.
        /// </summary>
        public Texture texture
        {
            get { return isDone ? new Texture() : null; }
        }

        /// <summary>
        /// Nothing to release: the request ends on its own.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
