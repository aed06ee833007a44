// Stand-in for the Unity engine: UnityWebRequest, a real HTTP request with any method that a coroutine can wait for.
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        private HttpExchange exchange;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; private set; }

        public string method { get; private set; }

        public UploadHandlerRaw uploadHandler { get; set; }

        public DownloadHandlerBuffer downloadHandler { get; set; }

        public bool isDone
        {
            get { return exchange != null && exchange.IsDone; }
        }

        /// <summary>
        /// True when no answer came (e.g. the connection was refused).
        /// </summary>
        public bool isNetworkError
        {
            get { return isDone && exchange.StatusCode == 0; }
        }

        public long responseCode
        {
            get { return isDone ? exchange.StatusCode : 0; }
        }

        public string error
        {
            get { return isDone ? exchange.Error : null; }
        }

        public void SetRequestHeader(string name, string value)
        {
            headers[name] = value;
        }

        /// <summary>
        /// Sends at once, on another thread; the answer's body goes to the download handler.
        /// </summary>
        public void SendWebRequest()
        {
            byte[] body = uploadHandler != null ? uploadHandler.data : null;
            exchange = new HttpExchange(method, url, body, uploadHandler != null ? uploadHandler.contentType : null, headers);
            if (downloadHandler != null)
            {
                downloadHandler.Source = exchange;
            }
        }
    }
}
