/*
 * Extends the base failure handler with new-client-version, unauthorized and unknown API error
 * cases.
 */
using Dranera.Unity.Common.Networking.Rest;
using UnityEngine;

public interface IPocketTroopsOperationsFailureHandler : IBaseOperationsFailureHandler
{
    void HandleNewClientVersionIsAvailable();

    void HandleUnauthorizedError();

    void HandleUnkownApiError();
}
