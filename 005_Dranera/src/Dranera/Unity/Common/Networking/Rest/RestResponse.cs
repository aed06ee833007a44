using System.Net;

namespace Dranera.Unity.Common.Networking.Rest
{
    /// <summary>
    /// An answer from the server: its HTTP status and its body as text.
    /// </summary>
    public sealed class RestResponse
    {
        public RestResponse(HttpStatusCode statusCode, string text)
        {
            this.StatusCode = statusCode;
            this.Text = text;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public string Text { get; private set; }
    }
}
