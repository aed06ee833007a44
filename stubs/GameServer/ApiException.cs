// Stand-in for the game's server: an API error that a route throws, answered as a ResponseError body.
using System;
using System.Net;
using Dranera.PocketTroopers.Communication;

namespace Server
{
    /// <summary>
    /// Thrown by a route handler to answer with <see cref="Error"/> as the body and <see cref="StatusCode"/>
    /// (400 unless given) instead of a ResponseOk.
    /// </summary>
    public sealed class ApiException : Exception
    {
        public ApiException(ApiErrorCode code, string message)
            : this(new ResponseError { Code = code, Message = message })
        {
        }

        public ApiException(ResponseError error)
            : this(HttpStatusCode.BadRequest, error)
        {
        }

        public ApiException(HttpStatusCode statusCode, ResponseError error)
            : base(error.Message)
        {
            StatusCode = statusCode;
            Error = error;
        }

        public HttpStatusCode StatusCode { get; private set; }

        public ResponseError Error { get; private set; }
    }
}
