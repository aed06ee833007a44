/*
 * Asynchronous account entry points: login, registration, and connecting or relinking a social
 * network account, each with its own input and result type.
 */
using Dranera.Unity.Common.Core;

public interface IAuthorizationComponent
{
    IAsyncOperation<LoginSucceededEventArgs> Login(LoginData data);

    IAsyncOperation<RegistrationSucceededEventArgs> Registration(RegistrationData data);

    IAsyncOperation<SocialNetworkConnectEventArgs> ConnectToSocialNetwork(SocialConnectData data);

    IAsyncOperation<SocialNetworkConnectEventArgs> RelinkSocialNetworkAccount(SocialConnectData data);
}
