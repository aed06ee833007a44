namespace Dranera.Unity.Common.Networking
{
    /// <summary>
    /// ApiError: the server answered with a ResponseError. HttpError: the server answered with an
    /// HTTP error status and no ResponseError in the body.
    /// </summary>
    public enum ResponseErrorType
    {
        ApiError,
        HttpError
    }
}
